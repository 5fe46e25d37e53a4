/*
 * Migration that adds three primary care provider columns to the pre-op questionnaire table: a yes
 * flag, a no flag and a free-text provider name. Down drops the same three columns in the reverse
 * of the order in which Up adds them.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class preop1 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(preop1));
        
        string IMigrationMetadata.Id
        {
            get { return "202212092132502_preop1"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            // The yes and no answers are two separate non-nullable booleans, so nothing here stops
            // both from being true or both from being false.
            AddColumn("dbo.preopquestionnaire", "HavePrimaryCareProviderYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "HavePrimaryCareProviderNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "PrimaryCareProvider", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.preopquestionnaire", "PrimaryCareProvider");
            DropColumn("dbo.preopquestionnaire", "HavePrimaryCareProviderNo");
            DropColumn("dbo.preopquestionnaire", "HavePrimaryCareProviderYes");
        }
    }
}

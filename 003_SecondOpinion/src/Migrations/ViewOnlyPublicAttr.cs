/*
 * Entity Framework migration that adds a required boolean ViewOnlyPublicAttr column to the user
 * table and removes it again on rollback.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class ViewOnlyPublicAttr : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ViewOnlyPublicAttr));

        string IMigrationMetadata.Id
        {
            // EF compares this Id with its migration history table to decide whether the migration
            // has been applied and in what order it runs.
            get { return "201901151613515_ViewOnlyPublicAttr"; }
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
            AddColumn("dbo.user", "ViewOnlyPublicAttr", c => c.Boolean(nullable: false, defaultValue: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.user", "ViewOnlyPublicAttr");
        }
    }
}

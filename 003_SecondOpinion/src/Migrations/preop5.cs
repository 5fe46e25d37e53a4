/*
 * Migration that adds two telephone-option boolean columns to the pre-op questionnaire table and
 * removes them in Down.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class preop5 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(preop5));
        
        string IMigrationMetadata.Id
        {
            get { return "202212210024045_preop5"; }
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
            // Both columns are non-nullable, so each existing questionnaire row must hold a value
            // once the columns exist.
            AddColumn("dbo.preopquestionnaire", "rbInterventionOEducationGroupTelephone", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "rbInterventionOTCAppointmentTelephone", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            // Columns are dropped in the reverse of the order in which Up adds them, so Down
            // undoes the most recent change first.
            DropColumn("dbo.preopquestionnaire", "rbInterventionOTCAppointmentTelephone");
            DropColumn("dbo.preopquestionnaire", "rbInterventionOEducationGroupTelephone");
        }
    }
}

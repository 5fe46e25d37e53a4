/*
 * Entity Framework migration that adds the same three required boolean columns to both
 * dbo.covidexposuretopatient and dbo.covidexposuretocolleague. The columns cover current symptoms,
 * receipt of test results and a positive result. Down drops all six columns in the reverse of the
 * order in which Up added them.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
 
namespace MiteRen.Migrations
{
    public sealed class covidexposureupdate : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(covidexposureupdate));

        public covidexposureupdate()
        {
             
        }

        string IMigrationMetadata.Id
        {
            // EF writes this Id to its history table after Up runs and looks it up before running
            // Down.
            get { return "202112162146011_covidexposureupdate"; }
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
            // These columns are non-nullable, so rows already in the table must receive a value
            // when the columns are added.
            AddColumn("dbo.covidexposuretopatient", "ExperiencingSymptoms", c => c.Boolean(nullable: false));
            AddColumn("dbo.covidexposuretopatient", "RecievedTestResults", c => c.Boolean(nullable: false));
            AddColumn("dbo.covidexposuretopatient", "TestResultPositive", c => c.Boolean(nullable: false));
            // The colleague table gets the identical set of three columns, so the two exposure
            // tables keep the same flags.
            AddColumn("dbo.covidexposuretocolleague", "ExperiencingSymptoms", c => c.Boolean(nullable: false));
            AddColumn("dbo.covidexposuretocolleague", "RecievedTestResults", c => c.Boolean(nullable: false));
            AddColumn("dbo.covidexposuretocolleague", "TestResultPositive", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            // Drops columns in the exact reverse of Up, colleague table first, so a rollback
            // retraces the forward steps backwards.
            DropColumn("dbo.covidexposuretocolleague", "TestResultPositive");
            DropColumn("dbo.covidexposuretocolleague", "RecievedTestResults");
            DropColumn("dbo.covidexposuretocolleague", "ExperiencingSymptoms");
            DropColumn("dbo.covidexposuretopatient", "TestResultPositive");
            DropColumn("dbo.covidexposuretopatient", "RecievedTestResults");
            DropColumn("dbo.covidexposuretopatient", "ExperiencingSymptoms");
        }
    }
}

/*
 * Removes the same three boolean columns, ExperiencingSymptoms, RecievedTestResults and
 * TestResultPositive, from both covidexposuretopatient and covidexposuretocolleague. Down re-adds
 * all of them as required booleans.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class covidexposureupdate2 : DbMigration
    {
        public override void Up()
        {
            // The patient table is handled first, then the colleague table; dropping these columns
            // discards their stored answers.
            DropColumn("dbo.covidexposuretopatient", "ExperiencingSymptoms");
            DropColumn("dbo.covidexposuretopatient", "RecievedTestResults");
            DropColumn("dbo.covidexposuretopatient", "TestResultPositive");
            DropColumn("dbo.covidexposuretocolleague", "ExperiencingSymptoms");
            DropColumn("dbo.covidexposuretocolleague", "RecievedTestResults");
            DropColumn("dbo.covidexposuretocolleague", "TestResultPositive");
        }
        
        /// <summary>
        /// Re-adds the columns in the exact reverse of Up's order, starting with the colleague
        /// table. Nothing restores data, so the columns come back without the answers that Up
        /// discarded.
        /// </summary>
        public override void Down()
        {
            AddColumn("dbo.covidexposuretocolleague", "TestResultPositive", c => c.Boolean(nullable: false));
            AddColumn("dbo.covidexposuretocolleague", "RecievedTestResults", c => c.Boolean(nullable: false));
            AddColumn("dbo.covidexposuretocolleague", "ExperiencingSymptoms", c => c.Boolean(nullable: false));
            AddColumn("dbo.covidexposuretopatient", "TestResultPositive", c => c.Boolean(nullable: false));
            AddColumn("dbo.covidexposuretopatient", "RecievedTestResults", c => c.Boolean(nullable: false));
            AddColumn("dbo.covidexposuretopatient", "ExperiencingSymptoms", c => c.Boolean(nullable: false));
        }
    }
}

/*
 * Schema migration that adds a tested-positive-within-90-days value and its date to both the
 * patient and the colleague exposure tables. Down drops the same four columns in reverse order.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CovidExposureFormQUpdates : DbMigration
    {
        public override void Up()
        {
            // Both columns are non-nullable, so existing rows need a value: -1 for the int and an
            // empty string for the date text.
            AddColumn("dbo.covidexposuretopatient", "TestedPositiveWithin90Days", c => c.Int(nullable: false, defaultValue: -1));
            AddColumn("dbo.covidexposuretopatient", "TestedPositiveWithin90DaysDate", c => c.String(nullable: false, defaultValue: ""));
            AddColumn("dbo.covidexposuretocolleague", "TestedPositiveWithin90Days", c => c.Int(nullable: false, defaultValue: -1));
            AddColumn("dbo.covidexposuretocolleague", "TestedPositiveWithin90DaysDate", c => c.String(nullable: false, defaultValue: ""));
        }
        
        public override void Down()
        {
            DropColumn("dbo.covidexposuretocolleague", "TestedPositiveWithin90DaysDate");
            DropColumn("dbo.covidexposuretocolleague", "TestedPositiveWithin90Days");
            DropColumn("dbo.covidexposuretopatient", "TestedPositiveWithin90DaysDate");
            DropColumn("dbo.covidexposuretopatient", "TestedPositiveWithin90Days");
        }
    }
}

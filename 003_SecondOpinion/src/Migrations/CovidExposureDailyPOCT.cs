/*
 * Adds two non-null columns to the daily exposure table on upgrade and drops them, in reverse
 * order, on downgrade.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CovidExposureDailyPOCT : DbMigration
    {
        public override void Up()
        {
            // Existing rows receive -1 here, since the column allows no null.
            AddColumn("dbo.covidexposuredaily", "POCTTestToday", c => c.Int(nullable: false, defaultValue: -1));
            AddColumn("dbo.covidexposuredaily", "POCTTestResultPositive", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.covidexposuredaily", "POCTTestResultPositive");
            DropColumn("dbo.covidexposuredaily", "POCTTestToday");
        }
    }
}

/*
 * Replaces six imperial measurement columns on the sleepwakeq table with metric counterparts, and
 * Down swaps them back. In both directions the new columns are added first and the old ones
 * dropped after. No statement copies or converts values between the paired columns, so the
 * measurements stored in the dropped columns are lost either way. Every column is a required
 * non-Unicode string, so the schema enforces neither numeric content nor units.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SleepLabToMetric : DbMigration
    {
        /// <summary>
        /// Each Lbs column gets a Kgs partner, and CollarSizeInches is paired with CollarSizeCm.
        /// </summary>
        public override void Up()
        {
            AddColumn("dbo.sleepwakeq", "CurrentWeightKgs", c => c.String(nullable: false, unicode: false));
            AddColumn("dbo.sleepwakeq", "IdealWeightKgs", c => c.String(nullable: false, unicode: false));
            AddColumn("dbo.sleepwakeq", "MostEverWeighedKgs", c => c.String(nullable: false, unicode: false));
            AddColumn("dbo.sleepwakeq", "FiveYearsAgoWeightKgs", c => c.String(nullable: false, unicode: false));
            AddColumn("dbo.sleepwakeq", "OneYearAgoWeightKgs", c => c.String(nullable: false, unicode: false));
            AddColumn("dbo.sleepwakeq", "CollarSizeCm", c => c.String(nullable: false, unicode: false));
            // Values in these columns are discarded, not carried over into the Kgs and Cm columns
            // added above.
            DropColumn("dbo.sleepwakeq", "CurrentWeightLbs");
            DropColumn("dbo.sleepwakeq", "IdealWeightLbs");
            DropColumn("dbo.sleepwakeq", "MostEverWeighedLbs");
            DropColumn("dbo.sleepwakeq", "FiveYearsAgoWeightLbs");
            DropColumn("dbo.sleepwakeq", "OneYearAgoWeightLbs");
            DropColumn("dbo.sleepwakeq", "CollarSizeInches");
        }
        
        /// <summary>
        /// Mirrors Up in reverse order, re-adding the Lbs and inches columns before dropping the
        /// metric ones.
        /// </summary>
        public override void Down()
        {
            AddColumn("dbo.sleepwakeq", "CollarSizeInches", c => c.String(nullable: false, unicode: false));
            AddColumn("dbo.sleepwakeq", "OneYearAgoWeightLbs", c => c.String(nullable: false, unicode: false));
            AddColumn("dbo.sleepwakeq", "FiveYearsAgoWeightLbs", c => c.String(nullable: false, unicode: false));
            AddColumn("dbo.sleepwakeq", "MostEverWeighedLbs", c => c.String(nullable: false, unicode: false));
            AddColumn("dbo.sleepwakeq", "IdealWeightLbs", c => c.String(nullable: false, unicode: false));
            AddColumn("dbo.sleepwakeq", "CurrentWeightLbs", c => c.String(nullable: false, unicode: false));
            DropColumn("dbo.sleepwakeq", "CollarSizeCm");
            DropColumn("dbo.sleepwakeq", "OneYearAgoWeightKgs");
            DropColumn("dbo.sleepwakeq", "FiveYearsAgoWeightKgs");
            DropColumn("dbo.sleepwakeq", "MostEverWeighedKgs");
            DropColumn("dbo.sleepwakeq", "IdealWeightKgs");
            DropColumn("dbo.sleepwakeq", "CurrentWeightKgs");
        }
    }
}

/*
 * Adds required CovidDailyFollowupStart and CovidDailyFollowupEnd date-time columns to
 * dbo.patient, and Down drops both.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class coviddailyfollowuprange : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.patient", "CovidDailyFollowupStart", c => c.DateTime(nullable: false));
            AddColumn("dbo.patient", "CovidDailyFollowupEnd", c => c.DateTime(nullable: false));
        }
        
        public override void Down()
        {
            // Columns are dropped in the reverse of the order Up adds them.
            DropColumn("dbo.patient", "CovidDailyFollowupEnd");
            DropColumn("dbo.patient", "CovidDailyFollowupStart");
        }
    }
}

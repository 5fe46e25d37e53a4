/*
 * Reshapes the sleepwakeq table: Up adds three required string columns and drops
 * BedwettingProblems, and Down reverses each step.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SleepWQMoreMods1 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.sleepwakeq", "MinutesToSleepAgain", c => c.String(nullable: false));
            AddColumn("dbo.sleepwakeq", "OtherNighttimeBehaviors", c => c.String(nullable: false));
            AddColumn("dbo.sleepwakeq", "SleepingPillsAndEffects", c => c.String(nullable: false));
            DropColumn("dbo.sleepwakeq", "BedwettingProblems");
        }
        
        public override void Down()
        {
            // Down undoes Up in reverse order, re-creating the dropped column first; it comes back
            // as a non-nullable string, but the values it held before Up ran are gone.
            AddColumn("dbo.sleepwakeq", "BedwettingProblems", c => c.String(nullable: false));
            DropColumn("dbo.sleepwakeq", "SleepingPillsAndEffects");
            DropColumn("dbo.sleepwakeq", "OtherNighttimeBehaviors");
            DropColumn("dbo.sleepwakeq", "MinutesToSleepAgain");
        }
    }
}

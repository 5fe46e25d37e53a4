/*
 * Migration that replaces the PerNight, PerWeek and PerMonth counts in sleepwitnessqbehaviorchar
 * with one HowOften column. Down restores the three columns.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class SleepWitQUpdate : DbMigration
    {
        public override void Up()
        {
            // No values are copied between the old and new columns, so data in either set is lost
            // when the migration runs in either direction.
            AddColumn("dbo.sleepwitnessqbehaviorchar", "HowOften", c => c.Int(nullable: false));
            DropColumn("dbo.sleepwitnessqbehaviorchar", "PerNight");
            DropColumn("dbo.sleepwitnessqbehaviorchar", "PerWeek");
            DropColumn("dbo.sleepwitnessqbehaviorchar", "PerMonth");
        }
        
        public override void Down()
        {
            AddColumn("dbo.sleepwitnessqbehaviorchar", "PerMonth", c => c.Int(nullable: false));
            AddColumn("dbo.sleepwitnessqbehaviorchar", "PerWeek", c => c.Int(nullable: false));
            AddColumn("dbo.sleepwitnessqbehaviorchar", "PerNight", c => c.Int(nullable: false));
            DropColumn("dbo.sleepwitnessqbehaviorchar", "HowOften");
        }
    }
}

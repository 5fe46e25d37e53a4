/*
 * Changes HowOften in sleepwitnessqbehaviorchar from a required integer to a required string; Down
 * turns it back into a required integer column.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SleepWitQUpdate2 : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.sleepwitnessqbehaviorchar", "HowOften", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.sleepwitnessqbehaviorchar", "HowOften", c => c.Int(nullable: false));
        }
    }
}

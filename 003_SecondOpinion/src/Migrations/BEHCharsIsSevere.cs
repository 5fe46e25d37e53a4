/*
 * Adds a required boolean IsSevere column to dbo.sleepwitnessqbehaviorchar on upgrade; Down drops
 * it, so rolling back discards stored values.
 */
using System.Data.Entity.Migrations;

namespace SecondOpinion.Migrations
{
    public sealed partial class BEHCharsIsSevere : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.sleepwitnessqbehaviorchar", "IsSevere", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.sleepwitnessqbehaviorchar", "IsSevere");
        }
    }
}

/*
 * Adds a required non-Unicode string column, Occupation, to the sleepwakeq table; Down drops it
 * along with whatever values it holds.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SleepWakeQOccupation : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.sleepwakeq", "Occupation", c => c.String(nullable: false, unicode: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.sleepwakeq", "Occupation");
        }
    }
}

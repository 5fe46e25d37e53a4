/*
 * An Entity Framework migration that changes the sleepwakeq table's TobaccoPerDayOrMonth column
 * from a required boolean to a required string, and back again when rolled back.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SleepWakeQFix : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.sleepwakeq", "TobaccoPerDayOrMonth", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            // Restores the column's earlier required boolean type.
            AlterColumn("dbo.sleepwakeq", "TobaccoPerDayOrMonth", c => c.Boolean(nullable: false));
        }
    }
}

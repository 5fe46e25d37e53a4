/*
 * Entity Framework migration that changes the DownUp and SleepWake columns of dbo.sleeprecordchar
 * from non-nullable booleans to non-nullable integers; Down converts them back to booleans.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class sleepRecordCharFix : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.sleeprecordchar", "DownUp", c => c.Int(nullable: false));
            AlterColumn("dbo.sleeprecordchar", "SleepWake", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            // Reverts the columns in the reverse order that Up altered them.
            AlterColumn("dbo.sleeprecordchar", "SleepWake", c => c.Boolean(nullable: false));
            AlterColumn("dbo.sleeprecordchar", "DownUp", c => c.Boolean(nullable: false));
        }
    }
}

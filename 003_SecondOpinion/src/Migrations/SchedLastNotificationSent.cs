/*
 * Adds a required LastNotificationSent date-time column to dbo.scheduleappointment; Down drops it
 * again.
 */
using System.Data.Entity.Migrations;

namespace SecondOpinion.Migrations
{
    public sealed partial class SchedLastNotificationSent : DbMigration
    {
        public override void Up()
        {
            // nullable: false means every existing appointment row must receive a value when the
            // column is added.
            AddColumn("dbo.scheduleappointment", "LastNotificationSent", c => c.DateTime(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.scheduleappointment", "LastNotificationSent");
        }
    }
}

/*
 * Entity Framework migration that adds a required StatusColor string column to the
 * scheduleappointment table.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class meetingStatus : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.scheduleappointment", "StatusColor", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            // Down drops the column Up added, which discards stored colours.
            DropColumn("dbo.scheduleappointment", "StatusColor");
        }
    }
}

/*
 * Entity Framework migration that adds a required string column Attendees to the
 * scheduleappointment table on Up and drops it again on Down.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AttendeesToScheduleAppt : DbMigration
    {
        public override void Up()
        {
            AddColumn("scheduleappointment", "Attendees", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("scheduleappointment", "Attendees");
        }
    }
}

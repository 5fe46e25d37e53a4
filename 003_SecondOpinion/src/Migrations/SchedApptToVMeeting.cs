/*
 * Adds a nullable foreign key from vmeeting to scheduleappointment, with an index on it, so a
 * meeting can point to its scheduled appointment.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class SchedApptToVMeeting : DbMigration
    {
        public override void Up()
        {
            // c.Int() without nullable: false leaves the column nullable, so existing meetings
            // need no appointment.
            AddColumn("vmeeting", "SchedAppt_ScheduleAppointmentID", c => c.Int());
            AddForeignKey("vmeeting", "SchedAppt_ScheduleAppointmentID", "scheduleappointment", "ScheduleAppointmentID");
            CreateIndex("vmeeting", "SchedAppt_ScheduleAppointmentID");
        }
        
        public override void Down()
        {
            // Down works in the reverse order of Up, so the index and the constraint go before the
            // column they use.
            DropIndex("vmeeting", new[] { "SchedAppt_ScheduleAppointmentID" });
            DropForeignKey("vmeeting", "SchedAppt_ScheduleAppointmentID", "scheduleappointment");
            DropColumn("vmeeting", "SchedAppt_ScheduleAppointmentID");
        }
    }
}

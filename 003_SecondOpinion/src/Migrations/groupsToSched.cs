/*
 * Adds an Entity Framework join table linking schedule appointments to groups in a many-to-many
 * relation, and Down removes it again to roll back.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class groupsToSched : DbMigration
    {
        public override void Up()
        {
            // The composite primary key allows each appointment-group pair only once, and cascade
            // delete removes link rows when either the appointment or the group is deleted.
            CreateTable(
                "dbo.ScheduleAppointmentGroup",
                c => new
                    {
                        ScheduleAppointment_ScheduleAppointmentID = c.Int(nullable: false),
                        Group_GroupID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.ScheduleAppointment_ScheduleAppointmentID, t.Group_GroupID })
                .ForeignKey("dbo.scheduleappointment", t => t.ScheduleAppointment_ScheduleAppointmentID, cascadeDelete: true)
                .ForeignKey("dbo.group", t => t.Group_GroupID, cascadeDelete: true)
                .Index(t => t.ScheduleAppointment_ScheduleAppointmentID)
                .Index(t => t.Group_GroupID);
            
        }
        
        public override void Down()
        {
            // Indexes and foreign keys are dropped before the table itself, reversing the order Up
            // created them in.
            DropIndex("dbo.ScheduleAppointmentGroup", new[] { "Group_GroupID" });
            DropIndex("dbo.ScheduleAppointmentGroup", new[] { "ScheduleAppointment_ScheduleAppointmentID" });
            DropForeignKey("dbo.ScheduleAppointmentGroup", "Group_GroupID", "dbo.group");
            DropForeignKey("dbo.ScheduleAppointmentGroup", "ScheduleAppointment_ScheduleAppointmentID", "dbo.scheduleappointment");
            DropTable("dbo.ScheduleAppointmentGroup");
        }
    }
}

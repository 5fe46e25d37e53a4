/*
 * Schema migration that creates the scheduleappointment table, where each row holds start, end and
 * creation times and belongs to one user through User_UserID; Down drops the table with its index
 * and key.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ScheduleAppointments : DbMigration
    {
        public override void Up()
        {
            // identity: true lets the database number ScheduleAppointmentID; cascadeDelete removes
            // a user's appointments when that user row is deleted.
            CreateTable(
                "scheduleappointment",
                c => new
                    {
                        ScheduleAppointmentID = c.Int(nullable: false, identity: true),
                        StartTime = c.DateTime(nullable: false),
                        EndTime = c.DateTime(nullable: false),
                        CreateTime = c.DateTime(nullable: false),
                        User_UserID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ScheduleAppointmentID)
                .ForeignKey("user", t => t.User_UserID, cascadeDelete: true)
                .Index(t => t.User_UserID);
            
        }
        
        public override void Down()
        {
            DropIndex("scheduleappointment", new[] { "User_UserID" });
            DropForeignKey("scheduleappointment", "User_UserID", "user");
            DropTable("scheduleappointment");
        }
    }
}

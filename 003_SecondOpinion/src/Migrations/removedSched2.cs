/*
 * Up removes the scheduleappointment2 and scheduleavailability2 tables together with their foreign
 * keys and indexes. Down rebuilds the same schema in reverse order: tables first, then indexes,
 * then foreign keys to user, patient and referral. Down restores structure only; rows deleted by
 * Up are not brought back.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Model;

namespace SecondOpinion.Migrations
{
    public sealed partial class removedSched2 : DbMigration
    {
        public override void Up()
        {
            // The order is foreign keys, then the indexes on the same columns, then the tables,
            // which is exactly the reverse of the order Down creates them in.
            DropForeignKey("scheduleavailability2", "User_UserID", "user");
            DropForeignKey("scheduleappointment2", "Patient_PatientID", "patient");
            DropForeignKey("scheduleappointment2", "Referral_ReferralID", "referral");
            DropForeignKey("scheduleappointment2", "User_UserID", "user");
            DropIndex("scheduleavailability2", new[] { "User_UserID" });
            DropIndex("scheduleappointment2", new[] { "Patient_PatientID" });
            DropIndex("scheduleappointment2", new[] { "Referral_ReferralID" });
            DropIndex("scheduleappointment2", new[] { "User_UserID" });
            DropTable("scheduleavailability2");
            DropTable("scheduleappointment2");
        }
        
        public override void Down()
        {
            // The three *_ID link columns are nullable ints, so an appointment row can exist
            // without a referral, patient or user. Start and End are strings rather than DateTime
            // columns.
            CreateTable(
                "scheduleappointment2",
                c => new
                    {
                        ScheduleAppointmentID = c.Int(nullable: false, identity: true),
                        Start = c.String(unicode: false),
                        End = c.String(unicode: false),
                        Title = c.String(unicode: false),
                        Resource = c.Int(nullable: false),
                        _CreatedDt = c.DateTime(nullable: false),
                        _RemovedDt = c.DateTime(nullable: false),
                        _UpdatedDt = c.DateTime(nullable: false),
                        Referral_ReferralID = c.Int(),
                        Patient_PatientID = c.Int(),
                        User_UserID = c.Int(),
                    })
                .PrimaryKey(t => t.ScheduleAppointmentID);
            
            // Only User_UserID links this table to another; StartTime and EndTime are required
            // DateTime values, and RecurrenceRule is free text.
            CreateTable(
                "scheduleavailability2",
                c => new
                    {
                        ScheduleAvailabilityID = c.Int(nullable: false, identity: true),
                        StartTime = c.DateTime(nullable: false),
                        EndTime = c.DateTime(nullable: false),
                        _CreatedDt = c.DateTime(nullable: false),
                        _UpdatedDt = c.DateTime(nullable: false),
                        RecurrenceRule = c.String(unicode: false),
                        User_UserID = c.Int(),
                    })
                .PrimaryKey(t => t.ScheduleAvailabilityID);
            
            // Both tables must already exist before these indexes are created, and the indexes
            // come before the foreign keys that use the same columns.
            CreateIndex("scheduleappointment2", "User_UserID");
            CreateIndex("scheduleappointment2", "Referral_ReferralID");
            CreateIndex("scheduleappointment2", "Patient_PatientID");
            CreateIndex("scheduleavailability2", "User_UserID");
            // Each constraint points at the target table's primary key, so user, referral and
            // patient must exist with those key columns for Down to succeed.
            AddForeignKey("scheduleappointment2", "User_UserID", "user", "UserID");
            AddForeignKey("scheduleappointment2", "Referral_ReferralID", "referral", "ReferralID");
            AddForeignKey("scheduleappointment2", "Patient_PatientID", "patient", "PatientID");
            AddForeignKey("scheduleavailability2", "User_UserID", "user", "UserID");
        }
    }
}

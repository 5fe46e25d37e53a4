/*
 * Extends scheduleappointment with required Title and Description text and optional links to a
 * patient and a referral; Down undoes each step.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class moreToScheduleAppointment : DbMigration
    {
        public override void Up()
        {
            AddColumn("scheduleappointment", "Title", c => c.String(nullable: false));
            AddColumn("scheduleappointment", "Description", c => c.String(nullable: false));
            // Both key columns are plain Int(), so they are nullable: an appointment may lack a
            // patient or referral, and existing rows stay valid.
            AddColumn("scheduleappointment", "Patient_PatientID", c => c.Int());
            AddColumn("scheduleappointment", "Referral_ReferralID", c => c.Int());
            // Constraints are added only after their columns exist, and each key column then gets
            // its own index.
            AddForeignKey("scheduleappointment", "Patient_PatientID", "patient", "PatientID");
            AddForeignKey("scheduleappointment", "Referral_ReferralID", "referral", "ReferralID");
            CreateIndex("scheduleappointment", "Patient_PatientID");
            CreateIndex("scheduleappointment", "Referral_ReferralID");
        }
        
        public override void Down()
        {
            // Down mirrors Up backwards, removing indexes, then constraints, then columns, so no
            // column is dropped while something still refers to it.
            DropIndex("scheduleappointment", new[] { "Referral_ReferralID" });
            DropIndex("scheduleappointment", new[] { "Patient_PatientID" });
            DropForeignKey("scheduleappointment", "Referral_ReferralID", "referral");
            DropForeignKey("scheduleappointment", "Patient_PatientID", "patient");
            DropColumn("scheduleappointment", "Referral_ReferralID");
            DropColumn("scheduleappointment", "Patient_PatientID");
            DropColumn("scheduleappointment", "Description");
            DropColumn("scheduleappointment", "Title");
        }
    }
}

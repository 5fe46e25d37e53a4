/*
 * Entity Framework 6 migration that adds two scheduling tables: one for a user's available time
 * slots and one for appointments. Up creates each table with an identity key and indexed foreign
 * keys. Down removes the indexes, then the foreign keys, then both tables. The two tables do not
 * reference each other, so only their links to user, patient and referral must be removed before
 * the tables go.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class scheduler2 : DbMigration
    {
        public override void Up()
        {
            // Each availability row holds a required start and end time and an optional owning
            // user, since User_UserID allows null.
            CreateTable(
                "scheduleavailability2",
                c => new
                    {
                        ScheduleAvailabilityID = c.Int(nullable: false, identity: true),
                        StartDateTime = c.DateTime(nullable: false),
                        EndDateTime = c.DateTime(nullable: false),
                        Title = c.String(unicode: false),
                        User_UserID = c.Int(),
                    })
                .PrimaryKey(t => t.ScheduleAvailabilityID)
                .ForeignKey("user", t => t.User_UserID)
                .Index(t => t.User_UserID);
            
            // An appointment can point to a patient, a referral and a user, and each link is
            // nullable. Status is a required integer, while Title, Notes and Notes2 are optional
            // non-Unicode strings. Each foreign key column gets its own index.
            CreateTable(
                "scheduleappointment2",
                c => new
                    {
                        ScheduleAppointmentID = c.Int(nullable: false, identity: true),
                        StartDateTime = c.DateTime(nullable: false),
                        EndDateTime = c.DateTime(nullable: false),
                        Title = c.String(unicode: false),
                        Notes = c.String(unicode: false),
                        Notes2 = c.String(unicode: false),
                        Status = c.Int(nullable: false),
                        Patient_PatientID = c.Int(),
                        Referral_ReferralID = c.Int(),
                        User_UserID = c.Int(),
                    })
                .PrimaryKey(t => t.ScheduleAppointmentID)
                .ForeignKey("patient", t => t.Patient_PatientID)
                .ForeignKey("referral", t => t.Referral_ReferralID)
                .ForeignKey("user", t => t.User_UserID)
                .Index(t => t.Patient_PatientID)
                .Index(t => t.Referral_ReferralID)
                .Index(t => t.User_UserID);
            
        }
        
        /// <summary>
        /// Down runs the steps of Up in reverse, so the schema returns to its state before this
        /// migration.
        /// </summary>
        public override void Down()
        {
            DropIndex("scheduleappointment2", new[] { "User_UserID" });
            DropIndex("scheduleappointment2", new[] { "Referral_ReferralID" });
            DropIndex("scheduleappointment2", new[] { "Patient_PatientID" });
            DropIndex("scheduleavailability2", new[] { "User_UserID" });
            DropForeignKey("scheduleappointment2", "User_UserID", "user");
            DropForeignKey("scheduleappointment2", "Referral_ReferralID", "referral");
            DropForeignKey("scheduleappointment2", "Patient_PatientID", "patient");
            DropForeignKey("scheduleavailability2", "User_UserID", "user");
            // Both tables are dropped only after every foreign key that starts from them has been
            // removed.
            DropTable("scheduleappointment2");
            DropTable("scheduleavailability2");
        }
    }
}

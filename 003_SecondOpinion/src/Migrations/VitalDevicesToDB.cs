/*
 * Creates the vitaldevice table, which holds a device alert's original payload, its alert and
 * received timestamps, and an optional link to a patient row; Down removes the table again.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class VitalDevicesToDB : DbMigration
    {
        public override void Up()
        {
            // VitalDeviceID is an identity key the database generates; Patient_PatientID is a
            // nullable int, so a device row can exist with no patient, and the index on it serves
            // lookups by patient.
            CreateTable(
                "vitaldevice",
                c => new
                    {
                        VitalDeviceID = c.Int(nullable: false, identity: true),
                        OriginalPayload = c.String(nullable: false),
                        AlertTimestamp = c.DateTime(nullable: false),
                        ReceivedTimestamp = c.DateTime(nullable: false),
                        Patient_PatientID = c.Int(),
                    })
                .PrimaryKey(t => t.VitalDeviceID)
                .ForeignKey("patient", t => t.Patient_PatientID)
                .Index(t => t.Patient_PatientID);
            
        }
        
        public override void Down()
        {
            // Down reverses Up, so the foreign key and then its index go before the table they
            // belong to.
            DropForeignKey("vitaldevice", "Patient_PatientID", "patient");
            DropIndex("vitaldevice", new[] { "Patient_PatientID" });
            DropTable("vitaldevice");
        }
    }
}

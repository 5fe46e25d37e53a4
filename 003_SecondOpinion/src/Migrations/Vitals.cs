/*
 * Defines an Entity Framework code-first migration that adds a Vital table of vital-sign readings,
 * each with a paired site text column, tied to a patient. Up builds the table, and Down removes it
 * again in the reverse order.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Vitals : DbMigration
    {
        public override void Up()
        {
            // Patient_PatientID is the only nullable int, so a reading can be stored without a
            // patient. The index on it backs lookups through the foreign key.
            CreateTable(
                "Vital",
                c => new
                    {
                        VitalID = c.Int(nullable: false, identity: true),
                        Encounter = c.Int(nullable: false),
                        BP_Systolic = c.Int(nullable: false),
                        BPSite = c.String(unicode: false),
                        BP_Diasystolic = c.Int(nullable: false),
                        BP_DiasystolicSite = c.String(unicode: false),
                        HR = c.Int(nullable: false),
                        HRSite = c.String(unicode: false),
                        Temperature = c.Int(nullable: false),
                        TemperatureSite = c.String(unicode: false),
                        O2Sat = c.Int(nullable: false),
                        O2SatSite = c.String(unicode: false),
                        Timestamp = c.DateTime(nullable: false),
                        LastUpdate = c.DateTime(nullable: false),
                        Patient_PatientID = c.Int(),
                    })
                .PrimaryKey(t => t.VitalID)
                .ForeignKey("Patient", t => t.Patient_PatientID)
                .Index(t => t.Patient_PatientID);
        }
        
        public override void Down()
        {
            // The foreign key is dropped first because the table cannot go while the constraint to
            // Patient still refers to it.
            DropForeignKey("Vital", "Patient_PatientID", "Patient");
            DropIndex("Vital", new[] { "Patient_PatientID" });
            DropTable("Vital");
        }
    }
}

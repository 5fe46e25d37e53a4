/*
 * Migration that creates the ouraringpatient table for stored tokens, expiry and the
 * emailed-request count. The table is linked to dbo.patient by an optional foreign key.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class OuraringPatient : DbMigration
    {
        public override void Up()
        {
            // OuraringPatientID is a plain int without identity, so callers must supply it.
            // Patient_PatientID is nullable and indexed for joins to patient.
            CreateTable(
                "dbo.ouraringpatient",
                c => new
                    {
                        OuraringPatientID = c.Int(nullable: false),
                        AccessToken = c.String(nullable: false),
                        RefreshToken = c.String(nullable: false),
                        OuraUserID = c.String(nullable: false),
                        Expires = c.DateTime(nullable: false),
                        PatientAuthRequestsEmailed = c.Int(nullable: false),
                        Patient_PatientID = c.Int(),
                    })
                .PrimaryKey(t => t.OuraringPatientID)
                .ForeignKey("dbo.patient", t => t.Patient_PatientID)
                .Index(t => t.Patient_PatientID);
            
        }
        
        public override void Down()
        {
            // Removes the foreign key and index before the table, mirroring the order in which Up
            // created them.
            DropForeignKey("dbo.ouraringpatient", "Patient_PatientID", "dbo.patient");
            DropIndex("dbo.ouraringpatient", new[] { "Patient_PatientID" });
            DropTable("dbo.ouraringpatient");
        }
    }
}

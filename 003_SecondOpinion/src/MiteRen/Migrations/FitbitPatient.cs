/*
 * Entity Framework migration that creates dbo.fitbitpatient, with an identity integer key, four
 * Fitbit account strings and an optional indexed foreign key to dbo.patient. Down removes the
 * index, then the foreign key, then the table.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
 
namespace MiteRen.Migrations
{
    public sealed class FitbitPatient : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Reads the resources embedded under this class's name; the Target property below takes
        /// its model snapshot from here.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(FitbitPatient));

        public FitbitPatient()
        {
             
        }

        string IMigrationMetadata.Id
        {
            get { return "202108092159243_FitbitPatient"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
         
        public override void Up()
        {
            // Patient_PatientID is nullable, so a row can exist without a patient. The strings are
            // non-Unicode and have no length set, and the foreign key asks for no cascade delete.
            CreateTable(
                "dbo.fitbitpatient",
                c => new
                    {
                        FitbitPatientID = c.Int(nullable: false, identity: true),
                        FitbitEmail = c.String(unicode: false),
                        FitbitUserID = c.String(unicode: false),
                        FitbitAuthCode = c.String(unicode: false),
                        FitbitToken = c.String(unicode: false),
                        Patient_PatientID = c.Int(),
                    })
                .PrimaryKey(t => t.FitbitPatientID)
                .ForeignKey("dbo.patient", t => t.Patient_PatientID)
                .Index(t => t.Patient_PatientID);
            
        }
        
        public override void Down()
        {
            // The index and the foreign key are removed before the table that holds them.
            DropIndex("dbo.fitbitpatient", new[] { "Patient_PatientID" });
            DropForeignKey("dbo.fitbitpatient", "Patient_PatientID", "dbo.patient");
            DropTable("dbo.fitbitpatient");
        }
    }
}

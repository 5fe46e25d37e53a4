/*
 * Links users and patients in both directions with a nullable key column on each table, and adds a
 * RestrictedByPatient flag to users. Down undoes Up step by step in reverse order.
 */
namespace SecondOpinion.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class userPatients : DbMigration {
        public override void Up() {
            AddColumn("dbo.user", "RestrictedByPatient", c => c.Boolean(nullable: false));
            AddColumn("dbo.user", "Patient_PatientID", c => c.Int());
            AddColumn("dbo.patient", "User_UserID", c => c.Int());
            // Both key columns are added above before either foreign key, because a constraint
            // needs its column to exist.
            AddForeignKey("dbo.user", "Patient_PatientID", "dbo.patient", "PatientID");
            AddForeignKey("dbo.patient", "User_UserID", "dbo.user", "UserID");
            CreateIndex("dbo.user", "Patient_PatientID");
            CreateIndex("dbo.patient", "User_UserID");
        }
        
        public override void Down() {
            DropIndex("dbo.patient", new[] { "User_UserID" });
            DropIndex("dbo.user", new[] { "Patient_PatientID" });
            // Foreign keys are removed before their columns are dropped, since a column still
            // under a constraint cannot be dropped.
            DropForeignKey("dbo.patient", "User_UserID", "dbo.user");
            DropForeignKey("dbo.user", "Patient_PatientID", "dbo.patient");
            DropColumn("dbo.patient", "User_UserID");
            DropColumn("dbo.user", "Patient_PatientID");
            DropColumn("dbo.user", "RestrictedByPatient");
        }
    }
}

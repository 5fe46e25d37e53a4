/*
 * Entity Framework migration that adds an optional SPatientID string column, at most 50
 * characters, to Patient, and drops it on rollback.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PatientSecondaryID : DbMigration
    {
        public override void Up()
        {
            AddColumn("Patient", "SPatientID", c => c.String(maxLength: 50, unicode: false, storeType: "nvarchar"));
        }
        
        public override void Down()
        {
            DropColumn("Patient", "SPatientID");
        }
    }
}

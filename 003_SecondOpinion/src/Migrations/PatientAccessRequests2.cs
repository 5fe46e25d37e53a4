/*
 * Replaces the integer foreign-key column AccessRequestToPatient_PatientID on
 * complianceformtransaction with a plain string column named AccessRequestToPatient. Up and Down
 * each order their steps so that the index and the key never point at a column that is gone.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    using S3DSEncDec;
    
    public sealed class PatientAccessRequests2 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PatientAccessRequests2));
        
        public override void Up()
        {
            // The foreign key and its index depend on the old column, so both are dropped before
            // that column is.
            DropForeignKey("dbo.complianceformtransaction", "AccessRequestToPatient_PatientID", "dbo.patient");
            DropIndex("dbo.complianceformtransaction", new[] { "AccessRequestToPatient_PatientID" });
            // The new column is added without a copy step, so no values move across from the old
            // integer column.
            AddColumn("dbo.complianceformtransaction", "AccessRequestToPatient", c => c.String(unicode: false));
            DropColumn("dbo.complianceformtransaction", "AccessRequestToPatient_PatientID");
        }
        
        public override void Down()
        {
            AddColumn("dbo.complianceformtransaction", "AccessRequestToPatient_PatientID", c => c.Int());
            DropColumn("dbo.complianceformtransaction", "AccessRequestToPatient");
            CreateIndex("dbo.complianceformtransaction", "AccessRequestToPatient_PatientID");
            AddForeignKey("dbo.complianceformtransaction", "AccessRequestToPatient_PatientID", "dbo.patient", "PatientID");
        }
        
        /// <summary>
        /// Identifier under which the migrations history records this migration.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "202401102240066_PatientAccessRequests2"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}

/*
 * Adds a link from compliance form transactions to a patient through a new foreign key column.
 * Down undoes each step.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class PatientAccessRequests1 : DbMigration
    {
        public override void Up()
        {
            // The column is a nullable int, so existing transaction rows start with no patient
            // attached.
            AddColumn("dbo.complianceformtransaction", "AccessRequestToPatient_PatientID", c => c.Int());
            // With cascadeDelete false, deleting a patient does not delete the transactions that
            // point at it.
            AddForeignKey("dbo.complianceformtransaction", "AccessRequestToPatient_PatientID", "dbo.patient", "PatientID", cascadeDelete: false);
            CreateIndex("dbo.complianceformtransaction", "AccessRequestToPatient_PatientID");
        }
        
        public override void Down()
        {
            // The constraint is dropped before the column it covers.
            DropForeignKey("dbo.complianceformtransaction", "AccessRequestToPatient_PatientID", "dbo.patient");
            DropIndex("dbo.complianceformtransaction", new[] { "AccessRequestToPatient_PatientID" });
            DropColumn("dbo.complianceformtransaction", "AccessRequestToPatient_PatientID");
        }
    }
}

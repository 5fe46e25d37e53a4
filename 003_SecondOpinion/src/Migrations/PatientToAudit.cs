/*
 * Adds an optional link from each Audit row to a Patient row, with a foreign key and an index, and
 * Down removes all three.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class PatientToAudit : DbMigration
    {
        public override void Up()
        {
            // Int() without nullable: false makes the column nullable, so existing Audit rows stay
            // valid with no patient.
            AddColumn("Audit", "Patient_PatientID", c => c.Int());
            AddForeignKey("Audit", "Patient_PatientID", "Patient", "PatientID");
            CreateIndex("Audit", "Patient_PatientID");
        }
        
        public override void Down()
        {
            // Down runs Up backwards, so the index and foreign key are dropped before the column
            // they depend on.
            DropIndex("Audit", new[] { "Patient_PatientID" });
            DropForeignKey("Audit", "Patient_PatientID", "Patient");
            DropColumn("Audit", "Patient_PatientID");
        }
    }
}

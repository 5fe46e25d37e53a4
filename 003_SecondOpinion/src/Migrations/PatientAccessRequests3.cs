/*
 * Entity Framework migration whose Up drops the user-patient access request join table and whose
 * Down rebuilds it with the same key, indexes and cascading foreign keys.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class PatientAccessRequests3 : DbMigration
    {
        public override void Up()
        {
            // Any rows in the join table are lost here, and running Down recreates the table
            // empty.
            DropTable("dbo.userpatientaccessrequestsmap");
        }
        
        public override void Down()
        {
            CreateTable(
                "dbo.userpatientaccessrequestsmap",
                c => new
                    {
                        User_UserID = c.Int(nullable: false),
                        Patient_PatientID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.User_UserID, t.Patient_PatientID });
            
            // The table above is built with only its composite key, so the indexes and foreign
            // keys are added afterwards as separate steps.
            CreateIndex("dbo.userpatientaccessrequestsmap", "Patient_PatientID");
            CreateIndex("dbo.userpatientaccessrequestsmap", "User_UserID");
            AddForeignKey("dbo.userpatientaccessrequestsmap", "Patient_PatientID", "dbo.patient", "PatientID", cascadeDelete: true);
            AddForeignKey("dbo.userpatientaccessrequestsmap", "User_UserID", "dbo.user", "UserID", cascadeDelete: true);
        }
    }
}

/*
 * Entity Framework migration that creates dbo.userpatientaccessrequestsmap, a join table pairing
 * users with patients, keyed on both IDs with foreign keys and indexes; Down removes it in reverse
 * order.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PatientAccessRequests : DbMigration
    {
        public override void Up()
        {
            // The composite key lets each user-patient pair appear only once, and cascade delete
            // removes a pair's row when either its user or its patient is deleted.
            CreateTable(
                "dbo.userpatientaccessrequestsmap",
                c => new
                    {
                        User_UserID = c.Int(nullable: false),
                        Patient_PatientID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.User_UserID, t.Patient_PatientID })
                .ForeignKey("dbo.user", t => t.User_UserID, cascadeDelete: true)
                .ForeignKey("dbo.patient", t => t.Patient_PatientID, cascadeDelete: true)
                .Index(t => t.User_UserID)
                .Index(t => t.Patient_PatientID);
            
        }
        
        public override void Down()
        {
            // Foreign keys are dropped before the indexes and the table, so no constraint still
            // refers to what is being removed.
            DropForeignKey("dbo.userpatientaccessrequestsmap", "Patient_PatientID", "dbo.patient");
            DropForeignKey("dbo.userpatientaccessrequestsmap", "User_UserID", "dbo.user");
            DropIndex("dbo.userpatientaccessrequestsmap", new[] { "Patient_PatientID" });
            DropIndex("dbo.userpatientaccessrequestsmap", new[] { "User_UserID" });
            DropTable("dbo.userpatientaccessrequestsmap");
        }
    }
}

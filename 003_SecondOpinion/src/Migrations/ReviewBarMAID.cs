/*
 * Creates the dbo.reviewbarmaid table, where each row holds integer values for a set of review
 * items plus a creation time. Each row can link to a patient and a referral row. Up builds the
 * table with an identity key, both links and their indexes, and Down removes them again.
 */
namespace SecondOpinion.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class ReviewBarMAID : DbMigration
    {
        public override void Up()
        {
            // Patient_PatientID and Referral_ReferralID are nullable, so a row can exist without
            // either link. Each of these columns gets a foreign key to its parent table and its
            // own index.
            CreateTable(
                "dbo.reviewbarmaid",
                c => new
                    {
                        ReviewBarMAIDID = c.Int(nullable: false, identity: true),
                        OperationProcduresInformedConsentObtainedID = c.Int(nullable: false),
                        PreparatoryWorkup = c.Int(nullable: false),
                        FollowupTests = c.Int(nullable: false),
                        IntrathecalMorphine = c.Int(nullable: false),
                        SedationAssessments = c.Int(nullable: false),
                        SedationMeds = c.Int(nullable: false),
                        ConfirmationOfConsults = c.Int(nullable: false),
                        ConfirmationOfArrangements = c.Int(nullable: false),
                        HomeSupportOrInstitutional = c.Int(nullable: false),
                        HomeSupportDetails = c.Int(nullable: false),
                        ConfirmationOfHomeEquipment = c.Int(nullable: false),
                        CorrectPatientPhySectionFormInitialSigned = c.Int(nullable: false),
                        CreatedOn = c.DateTime(nullable: false),
                        Patient_PatientID = c.Int(),
                        Referral_ReferralID = c.Int(),
                    })
                .PrimaryKey(t => t.ReviewBarMAIDID)
                .ForeignKey("dbo.patient", t => t.Patient_PatientID)
                .ForeignKey("dbo.referral", t => t.Referral_ReferralID)
                .Index(t => t.Patient_PatientID)
                .Index(t => t.Referral_ReferralID);
        }
        
        public override void Down()
        {
            // Down removes the indexes first and then the foreign keys, before dropping the table.
            DropIndex("dbo.reviewbarmaid", new[] { "Referral_ReferralID" });
            DropIndex("dbo.reviewbarmaid", new[] { "Patient_PatientID" });
            DropForeignKey("dbo.reviewbarmaid", "Referral_ReferralID", "dbo.referral");
            DropForeignKey("dbo.reviewbarmaid", "Patient_PatientID", "dbo.patient");
            // Dropping the table discards every stored review row.
            DropTable("dbo.reviewbarmaid");
        }
    }
}

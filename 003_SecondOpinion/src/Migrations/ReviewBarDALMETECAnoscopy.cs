/*
 * Creates dbo.reviewbaruclaanoscopy, a table of integer scores with a total, where each row can be
 * tied to a patient and a referral; Down drops it again.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ReviewBarDALMETECAnoscopy : DbMigration
    {
        /// <summary>
        /// Both link columns are nullable, so a row may exist with no patient or referral, and each
        /// link column gets its own index.
        /// </summary>
        public override void Up()
        {
            // The ID is an identity key; R1 to R3, D1 to D3, I1, I2 and Total are all required,
            // and the schema stores Total as given rather than deriving it from the other columns.
            CreateTable(
                "dbo.reviewbaruclaanoscopy",
                c => new
                    {
                        ReviewBarDALMETECAnoscopyID = c.Int(nullable: false, identity: true),
                        R1 = c.Int(nullable: false),
                        R2 = c.Int(nullable: false),
                        R3 = c.Int(nullable: false),
                        D1 = c.Int(nullable: false),
                        D2 = c.Int(nullable: false),
                        D3 = c.Int(nullable: false),
                        I1 = c.Int(nullable: false),
                        I2 = c.Int(nullable: false),
                        Total = c.Int(nullable: false),
                        Patient_PatientID = c.Int(),
                        Referral_ReferralID = c.Int(),
                    })
                .PrimaryKey(t => t.ReviewBarDALMETECAnoscopyID)
                .ForeignKey("dbo.Patient", t => t.Patient_PatientID)
                .ForeignKey("dbo.Referral", t => t.Referral_ReferralID)
                .Index(t => t.Patient_PatientID)
                .Index(t => t.Referral_ReferralID);
            
        }
        
        /// <summary>
        /// Foreign keys and then their indexes go before the table that owns them.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.reviewbaruclaanoscopy", "Referral_ReferralID", "dbo.Referral");
            DropForeignKey("dbo.reviewbaruclaanoscopy", "Patient_PatientID", "dbo.Patient");
            DropIndex("dbo.reviewbaruclaanoscopy", new[] { "Referral_ReferralID" });
            DropIndex("dbo.reviewbaruclaanoscopy", new[] { "Patient_PatientID" });
            // The table goes last, and any scores stored in it are lost.
            DropTable("dbo.reviewbaruclaanoscopy");
        }
    }
}

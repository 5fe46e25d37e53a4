namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ReviewBarDALMETECAnoscopy : DbMigration
    {
        public override void Up()
        {
            // All eight item scores and Total are required ints. Total is stored rather than
            // computed by the database, so the writer must keep it consistent. The Patient and
            // Referral links are nullable, so a row can exist without either.
            CreateTable(
                "dbo.ReviewBarDALMETECAnoscopy",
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
        /// Indexes and foreign keys go before the table that owns them, in reverse of Up.
        /// </summary>
        public override void Down()
        {
            DropIndex("dbo.ReviewBarDALMETECAnoscopy", new[] { "Referral_ReferralID" });
            DropIndex("dbo.ReviewBarDALMETECAnoscopy", new[] { "Patient_PatientID" });
            DropForeignKey("dbo.ReviewBarDALMETECAnoscopy", "Referral_ReferralID", "dbo.Referral");
            DropForeignKey("dbo.ReviewBarDALMETECAnoscopy", "Patient_PatientID", "dbo.Patient");
            DropTable("dbo.ReviewBarDALMETECAnoscopy");
        }
    }
}

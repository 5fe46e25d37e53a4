/*
 * Adds a nullable foreign key from Consultation to Referral, indexes it, and fills it from each
 * consultation's document. Down drops the key, index and column in turn.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class ConsToReferral : DbMigration
    {
        public override void Up()
        {
            AddColumn("Consultation", "Referral_ReferralID", c => c.Int());
            AddForeignKey("Consultation", "Referral_ReferralID", "Referral", "ReferralID");
            CreateIndex("Consultation", "Referral_ReferralID");
            // Copies each consultation's referral from the document it points to. If a
            // consultation has no document, or its document has no referral, the subquery returns
            // NULL and the new column stays empty.
            Sql("update `consultation` set `Referral_ReferralID` = (select `Referral_ReferralID` from `document` where `documentid` = `consultation`.`document_documentid`) where `consultation`.`consultationid` > 0;");
        }
        
        public override void Down()
        {
            DropForeignKey("Consultation", "Referral_ReferralID", "Referral");
            DropIndex("Consultation", new[] { "Referral_ReferralID" });
            DropColumn("Consultation", "Referral_ReferralID");
        }
    }
}

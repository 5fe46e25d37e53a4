/*
 * Replaces the two nullable author columns of complianceformtransaction, one pointing at dbo.user
 * and one at dbo.patient, with a single nullable Author_UserID that references dbo.user only. Down
 * restores the two columns with their indexes and keys. Neither direction copies existing author
 * values between the old and new columns.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class ComplianceFormTransactions5 : DbMigration
    {
        public override void Up()
        {
            // Keys and indexes on the old columns go first, because a column still covered by a
            // constraint or index cannot be dropped.
            DropForeignKey("dbo.complianceformtransaction", "UserAuthor_UserID", "dbo.user");
            DropForeignKey("dbo.complianceformtransaction", "PatientAuthor_PatientID", "dbo.patient");
            DropIndex("dbo.complianceformtransaction", new[] { "UserAuthor_UserID" });
            DropIndex("dbo.complianceformtransaction", new[] { "PatientAuthor_PatientID" });
            // The new column is nullable, so existing rows get null and need no default.
            AddColumn("dbo.complianceformtransaction", "Author_UserID", c => c.Int());
            AddForeignKey("dbo.complianceformtransaction", "Author_UserID", "dbo.user", "UserID");
            CreateIndex("dbo.complianceformtransaction", "Author_UserID");
            // Existing user author values are discarded here rather than moved into Author_UserID.
            DropColumn("dbo.complianceformtransaction", "UserAuthor_UserID");
            DropColumn("dbo.complianceformtransaction", "PatientAuthor_PatientID");
        }
        
        public override void Down()
        {
            // Restored columns are nullable and come back empty for existing rows.
            AddColumn("dbo.complianceformtransaction", "PatientAuthor_PatientID", c => c.Int());
            AddColumn("dbo.complianceformtransaction", "UserAuthor_UserID", c => c.Int());
            // The index and key are dropped before Author_UserID itself, for the same reason as in
            // Up.
            DropIndex("dbo.complianceformtransaction", new[] { "Author_UserID" });
            DropForeignKey("dbo.complianceformtransaction", "Author_UserID", "dbo.user");
            DropColumn("dbo.complianceformtransaction", "Author_UserID");
            // Indexes and keys on the restored columns are rebuilt only after those columns exist
            // again.
            CreateIndex("dbo.complianceformtransaction", "PatientAuthor_PatientID");
            CreateIndex("dbo.complianceformtransaction", "UserAuthor_UserID");
            AddForeignKey("dbo.complianceformtransaction", "PatientAuthor_PatientID", "dbo.patient", "PatientID");
            AddForeignKey("dbo.complianceformtransaction", "UserAuthor_UserID", "dbo.user", "UserID");
        }
    }
}

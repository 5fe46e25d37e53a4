/*
 * Entity Framework migration that links each compliance form transaction to an optional author
 * user through a nullable column, a foreign key and an index.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class ComplianceFormTransactions1 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.complianceformtransaction", "Author_UserID", c => c.Int());
            // With cascadeDelete false, deleting a user does not delete transactions that name it
            // as author.
            AddForeignKey("dbo.complianceformtransaction", "Author_UserID", "dbo.user", "UserID", cascadeDelete: false);
            CreateIndex("dbo.complianceformtransaction", "Author_UserID");
        }
        
        public override void Down()
        {
            // The foreign key and index go before the column, because the column cannot be dropped
            // while they depend on it.
            DropForeignKey("dbo.complianceformtransaction", "Author_UserID", "dbo.user");
            DropIndex("dbo.complianceformtransaction", new[] { "Author_UserID" });
            DropColumn("dbo.complianceformtransaction", "Author_UserID");
        }
    }
}

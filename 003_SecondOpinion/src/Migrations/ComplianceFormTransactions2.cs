/*
 * Removes the DocumentType foreign-key column from complianceformtransaction on upgrade and
 * restores it on downgrade, in opposite order.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class ComplianceFormTransactions2 : DbMigration
    {
        public override void Up()
        {
            // The constraint is dropped before its index and column, because the column cannot be
            // removed while a foreign key still references it.
            DropForeignKey("dbo.complianceformtransaction", "DocumentType_DocumentTypeID", "dbo.documenttype");
            DropIndex("dbo.complianceformtransaction", new[] { "DocumentType_DocumentTypeID" });
            DropColumn("dbo.complianceformtransaction", "DocumentType_DocumentTypeID");
        }
        
        public override void Down()
        {
            // Rebuilt in the reverse order of Up: the column must exist before its index and key.
            AddColumn("dbo.complianceformtransaction", "DocumentType_DocumentTypeID", c => c.Int());
            CreateIndex("dbo.complianceformtransaction", "DocumentType_DocumentTypeID");
            AddForeignKey("dbo.complianceformtransaction", "DocumentType_DocumentTypeID", "dbo.documenttype", "DocumentTypeID");
        }
    }
}

namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ComplianceFormTransactions : DbMigration
    {
        public override void Up()
        {
            // Only the key and TransactionDate are required, so a row may have no user, document
            // type, form or transaction type. User_UserID is an integer to match the key it
            // references in dbo.user.
            CreateTable(
                "dbo.complianceformtransaction",
                c => new
                    {
                        ComplianceFormTransactionID = c.Int(nullable: false, identity: true),
                        User_UserID = c.Int(),
                        TransactionDate = c.DateTime(nullable: false),
                        TransactionType = c.Int(),
                        DocumentType_DocumentTypeID = c.Int(),
                        ComplianceForm_ComplianceID = c.Int(),
                    })
                .PrimaryKey(t => t.ComplianceFormTransactionID)
                .ForeignKey("dbo.user", t => t.User_UserID)
                .ForeignKey("dbo.documenttype", t => t.DocumentType_DocumentTypeID)
                .ForeignKey("dbo.complianceform", t => t.ComplianceForm_ComplianceID)
                .Index(t => t.User_UserID)
                .Index(t => t.DocumentType_DocumentTypeID)
                .Index(t => t.ComplianceForm_ComplianceID);
            
        }

        public override void Down()
        {
            // Down undoes Up: it removes the three foreign keys, then their indexes, and drops the
            // table last.
            DropForeignKey("dbo.complianceformtransaction", "ComplianceForm_ComplianceID", "dbo.complianceform");
            DropForeignKey("dbo.complianceformtransaction", "DocumentType_DocumentTypeID", "dbo.documenttype");
            DropForeignKey("dbo.complianceformtransaction", "User_UserID", "dbo.user");
            DropIndex("dbo.complianceformtransaction", new[] { "ComplianceForm_ComplianceID" });
            DropIndex("dbo.complianceformtransaction", new[] { "DocumentType_DocumentTypeID" });
            DropIndex("dbo.complianceformtransaction", new[] { "User_UserID" });
            DropTable("dbo.complianceformtransaction");
        }
    }
}

/*
 * Creates the safecareform table and removes it on rollback. Each row has an auto-increment ID and
 * may link to one document row.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SAFECareForm : DbMigration
    {
        public override void Up()
        {
            // Document_DocumentID is the only nullable column, so a form can exist without a
            // document. The index covers this foreign key column.
            CreateTable(
                "dbo.safecareform",
                c => new
                    {
                        SAFECareFormID = c.Int(nullable: false, identity: true),
                        Done = c.Boolean(nullable: false),
                        UserID = c.Int(nullable: false),
                        Document_DocumentID = c.Int(),
                    })
                .PrimaryKey(t => t.SAFECareFormID)
                .ForeignKey("dbo.document", t => t.Document_DocumentID)
                .Index(t => t.Document_DocumentID);
            
        }
        
        public override void Down()
        {
            // Undoes what Up created: the index and foreign key are removed before the table
            // itself is dropped.
            DropIndex("dbo.safecareform", new[] { "Document_DocumentID" });
            DropForeignKey("dbo.safecareform", "Document_DocumentID", "dbo.document");
            DropTable("dbo.safecareform");
        }
    }
}

/*
 * Schema migration that removes the safecareformimages table linking safecareform rows to document
 * rows; Down recreates its columns, indexes and cascading foreign keys, though not its old rows.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class SAFECareForm3 : DbMigration
    {
        public override void Up()
        {
            // Keys and indexes are dropped before DropTable so no constraint still refers to the
            // table.
            DropForeignKey("dbo.safecareformimages", "SAFECareForm_SAFECareFormID", "dbo.safecareform");
            DropForeignKey("dbo.safecareformimages", "Document_DocumentID", "dbo.document");
            DropIndex("dbo.safecareformimages", new[] { "SAFECareForm_SAFECareFormID" });
            DropIndex("dbo.safecareformimages", new[] { "Document_DocumentID" });
            DropTable("dbo.safecareformimages");
        }
        
        public override void Down()
        {
            // The composite key allows each form and document pair only once.
            CreateTable(
                "dbo.safecareformimages",
                c => new
                    {
                        SAFECareForm_SAFECareFormID = c.Int(nullable: false),
                        Document_DocumentID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.SAFECareForm_SAFECareFormID, t.Document_DocumentID });
            
            CreateIndex("dbo.safecareformimages", "Document_DocumentID");
            CreateIndex("dbo.safecareformimages", "SAFECareForm_SAFECareFormID");
            // With cascadeDelete, deleting a document or form row also deletes its link rows.
            AddForeignKey("dbo.safecareformimages", "Document_DocumentID", "dbo.document", "DocumentID", cascadeDelete: true);
            AddForeignKey("dbo.safecareformimages", "SAFECareForm_SAFECareFormID", "dbo.safecareform", "SAFECareFormID", cascadeDelete: true);
        }
    }
}

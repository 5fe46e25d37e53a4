/*
 * Creates safecareformimages, a link table pairing safecareform rows with document rows. Down
 * removes it again.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SAFECareForm2 : DbMigration
    {
        public override void Up()
        {
            // The two non-null id columns together form the primary key, so a given form and
            // document pair can be linked only once.
            CreateTable(
                "dbo.safecareformimages",
                t => new
                    {
                        SAFECareForm_SAFECareFormID = t.Int(nullable: false),
                        Document_DocumentID = t.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.SAFECareForm_SAFECareFormID, t.Document_DocumentID })
                .ForeignKey("dbo.safecareform", t => t.SAFECareForm_SAFECareFormID, cascadeDelete: true)
                .ForeignKey("dbo.document", t => t.Document_DocumentID, cascadeDelete: true)
                .Index(t => t.SAFECareForm_SAFECareFormID)
                .Index(t => t.Document_DocumentID);
            
        }
        
        /// <summary>
        /// Undoes Up in reverse order: first the indexes, then the foreign keys, then the table
        /// itself.
        /// </summary>
        public override void Down()
        {
            DropIndex("dbo.safecareformimages", new[] { "Document_DocumentID" });
            DropIndex("dbo.safecareformimages", new[] { "SAFECareForm_SAFECareFormID" });
            DropForeignKey("dbo.safecareformimages", "Document_DocumentID", "dbo.document");
            DropForeignKey("dbo.safecareformimages", "SAFECareForm_SAFECareFormID", "dbo.safecareform");
            DropTable("dbo.safecareformimages");
        }
    }
}

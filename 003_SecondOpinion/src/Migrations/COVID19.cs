/*
 * Entity Framework migration that creates a covid19 table of symptom answers, stored as
 * non-Unicode strings, plus six required DateTime audit columns and an optional link to a document
 * row; Down undoes what Up creates.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class COVID19 : DbMigration
    {
        public override void Up()
        {
            // Document_DocumentID has no nullable: false, so a covid19 row may exist without a
            // document; it gets a foreign key to dbo.document and its own index.
            CreateTable(
                "dbo.covid19",
                c => new
                    {
                        COVID19ID = c.Int(nullable: false, identity: true),
                        fever_yn = c.String(unicode: false),
                        chills_yn = c.String(unicode: false),
                        cough_yn = c.String(unicode: false),
                        sob_yn = c.String(unicode: false),
                        sorethroat_yn = c.String(unicode: false),
                        rhinorrhea_yn = c.String(unicode: false),
                        myalgias_yn = c.String(unicode: false),
                        headache_yn = c.String(unicode: false),
                        nauseaVomitting_yn = c.String(unicode: false),
                        CreateDT = c.DateTime(nullable: false),
                        CreatedByID = c.DateTime(nullable: false),
                        UpdateDT = c.DateTime(nullable: false),
                        UpdatedByID = c.DateTime(nullable: false),
                        DeleteDT = c.DateTime(nullable: false),
                        DeletedByID = c.DateTime(nullable: false),
                        Document_DocumentID = c.Int(),
                    }) .PrimaryKey(t => t.COVID19ID) .ForeignKey("dbo.document", t => t.Document_DocumentID).Index(t => t.Document_DocumentID);
        }
        
        public override void Down()
        {
            // The index and foreign key on Document_DocumentID are dropped before the table
            // itself, in the reverse of the order Up created them.
            DropIndex("dbo.covid19", new[] { "Document_DocumentID" });
            DropForeignKey("dbo.covid19", "Document_DocumentID", "dbo.document");
            DropTable("dbo.covid19");
        }
    }
}

/*
 * Adds an Entity Framework table of bilingual speech answers, each optionally linked to a document
 * row; Down drops the index and foreign key before dropping the table.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class bilingualspeechquestionnaire : DbMigration
    {
        public override void Up()
        {
            // Document_DocumentID has no nullable: false, so it is nullable and a row can exist
            // without a document.
            CreateTable(
                "dbo.bispeechq",
                c => new
                    {
                        BiSpeechQID = c.Int(nullable: false, identity: true),
                        UsesOtherLangAtHome = c.Boolean(nullable: false),
                        YearsUsePrimaryLang = c.Int(nullable: false),
                        Document_DocumentID = c.Int(),
                    })
                .PrimaryKey(t => t.BiSpeechQID)
                .ForeignKey("dbo.document", t => t.Document_DocumentID)
                .Index(t => t.Document_DocumentID);
        }
        
        public override void Down()
        {
            DropIndex("dbo.bispeechq", new[] { "Document_DocumentID" });
            DropForeignKey("dbo.bispeechq", "Document_DocumentID", "dbo.document");
            DropTable("dbo.bispeechq");
        }
    }
}

/*
 * Creates the crtintakeq table, where each row is tied to one dbo.document row through a required,
 * indexed foreign key, and removes it on rollback. Down undoes Up in reverse order.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CRTIntakeQuestionnaire : DbMigration
    {
        public override void Up()
        {
            // Document_DocumentID is non-nullable, so every row must reference a document;
            // QuestionairreID is nullable and gets no foreign key here.
            CreateTable(
                "dbo.crtintakeq",
                c => new
                    {
                        CRTIntakeQID = c.Int(nullable: false, identity: true),
                        Filled = c.Boolean(nullable: false),
                        Document_DocumentID = c.Int(nullable: false),
                        QuestionairreID = c.Int(),
                    })
                .PrimaryKey(t => t.CRTIntakeQID)
                .ForeignKey("dbo.document", t => t.Document_DocumentID)
                .Index(t => t.Document_DocumentID);
        }

        public override void Down()
        {
            // The index and key are removed before the table, mirroring the order Up built them.
            DropIndex("dbo.crtintakeq", new[] { "Document_DocumentID" });
            DropForeignKey("dbo.crtintakeq", "Document_DocumentID", "dbo.document");
            DropTable("dbo.crtintakeq");
        }
    }
}

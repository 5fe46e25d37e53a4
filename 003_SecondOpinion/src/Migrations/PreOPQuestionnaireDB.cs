/*
 * Creates the dbo.preopquestionnaire table, the table the other migrations here extend with
 * columns, and Down removes it again.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PreOPQuestionnaireDB : DbMigration
    {
        public override void Up()
        {
            // Document_DocumentID uses c.Int() without nullable: false, so it accepts NULL and a
            // row needs no linked dbo.document entry.
            CreateTable(
                "dbo.preopquestionnaire",
                c => new
                    {
                        PreOPQuestionnaireID = c.Int(nullable: false, identity: true),
                        DateCreated = c.DateTime(nullable: false),
                        DateUpdated = c.DateTime(nullable: false),
                        Document_DocumentID = c.Int(),
                    })
                .PrimaryKey(t => t.PreOPQuestionnaireID)
                .ForeignKey("dbo.document", t => t.Document_DocumentID)
                .Index(t => t.Document_DocumentID);
            
        }
        
        public override void Down()
        {
            // Reverses Up step by step, dropping the index and foreign key before their table.
            DropIndex("dbo.preopquestionnaire", new[] { "Document_DocumentID" });
            DropForeignKey("dbo.preopquestionnaire", "Document_DocumentID", "dbo.document");
            DropTable("dbo.preopquestionnaire");
        }
    }
}

/*
 * Creates the dbo.preopquestionnairesummaryandrecommendations table, each row of which points at
 * one dbo.document row, and drops that table again on rollback.
 */
namespace MiteRen.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PreOpSummary : DbMigration {
        public override void Up() {
            // Document_DocumentID is required and indexed; because cascadeDelete is set, deleting
            // a document row also deletes the summary rows that reference it.
            CreateTable(
                "dbo.preopquestionnairesummaryandrecommendations",
                c => new {
                    PreOpQuestionnaireSummaryAndRecommendationsID = c.Int(nullable: false, identity: true),
                    ConsentToContent = c.Boolean(nullable: false),
                    Released = c.Int(nullable: false),
                    Document_DocumentID = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.PreOpQuestionnaireSummaryAndRecommendationsID)
                .ForeignKey("dbo.document", t => t.Document_DocumentID, cascadeDelete: true)
                .Index(t => t.Document_DocumentID);
            
        }
        
        /// <summary>
        /// Undoes Up in reverse, removing the index and the foreign key to dbo.document that Up
        /// created before dropping the table itself.
        /// </summary>
        public override void Down() {
            DropIndex("dbo.preopquestionnairesummaryandrecommendations", new[] { "Document_DocumentID" });
            DropForeignKey("dbo.preopquestionnairesummaryandrecommendations", "Document_DocumentID", "dbo.document");
            DropTable("dbo.preopquestionnairesummaryandrecommendations");
        }
    }
}

/*
 * Entity Framework 6 migration that adds a consent table and links patients to a consent. Up
 * creates the consent table with an identity key and an optional, indexed link to a document, then
 * gives each patient an optional consent reference. Down undoes this in reverse: indexes and
 * foreign keys first, then the patient column, and the consent table last.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Consent : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "dbo.consent",
                c => new
                    {
                        ConsentID = c.Int(nullable: false, identity: true),
                        Description = c.String(unicode: false),
                        ConsentText = c.String(unicode: false),
                        StartDate = c.DateTime(nullable: false),
                        EndDate = c.DateTime(nullable: false),
                        Document_DocumentID = c.Int(),
                    })
                .PrimaryKey(t => t.ConsentID)
                .ForeignKey("dbo.document", t => t.Document_DocumentID)
                .Index(t => t.Document_DocumentID);
            
            // The column is nullable, so existing patient rows get null and stay valid without a
            // default consent.
            AddColumn("dbo.patient", "Consent_ConsentID", c => c.Int());
            AddForeignKey("dbo.patient", "Consent_ConsentID", "dbo.consent", "ConsentID");
            CreateIndex("dbo.patient", "Consent_ConsentID");
        }
        
        public override void Down()
        {
            DropIndex("dbo.consent", new[] { "Document_DocumentID" });
            DropIndex("dbo.patient", new[] { "Consent_ConsentID" });
            DropForeignKey("dbo.consent", "Document_DocumentID", "dbo.document");
            DropForeignKey("dbo.patient", "Consent_ConsentID", "dbo.consent");
            DropColumn("dbo.patient", "Consent_ConsentID");
            // This comes last because a table cannot be dropped while the patient foreign key
            // still references it.
            DropTable("dbo.consent");
        }
    }
}

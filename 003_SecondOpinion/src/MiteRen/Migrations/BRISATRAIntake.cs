/*
 * Creates the brisatraintakeform table, keyed by an identity column and linked to the dbo.document
 * table, and drops it again on rollback.
 */
namespace MiteRen.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class BRISATRAIntake : DbMigration
    {
        public override void Up()
        {
            // Only the nullable Document_DocumentID column carries the foreign key and index;
            // DocumentID is a separate required integer with no constraint, so a row may exist
            // without a linked document.
            CreateTable(
                "dbo.brisatraintakeform",
                c => new
                    {
                        BRISATRAIntakeFormID = c.Int(nullable: false, identity: true),
                        G0YearOld = c.Boolean(nullable: false),
                        DocumentID = c.Int(nullable: false),
                        Document_DocumentID = c.Int(),
                    })
                .PrimaryKey(t => t.BRISATRAIntakeFormID)
                .ForeignKey("dbo.document", t => t.Document_DocumentID)
                .Index(t => t.Document_DocumentID);
            
        }
        
        public override void Down()
        {
            // Down undoes Up by removing the foreign key, the index and then the table, which
            // discards all intake form rows.
            DropForeignKey("dbo.brisatraintakeform", "Document_DocumentID", "dbo.document");
            DropIndex("dbo.brisatraintakeform", new[] { "Document_DocumentID" });
            DropTable("dbo.brisatraintakeform");
        }
    }
}

/*
 * Defines an Entity Framework 6 migration. Up creates the maidclinicalnote table with an identity
 * key, a required link to dbo.document that deletes in cascade, and an index on that link. Down
 * undoes these steps in reverse order.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class MAIDClinicalNote : DbMigration
    {
        public override void Up()
        {
            // Each note row must reference a document, and deleting that document deletes its
            // notes. SortOrder is the only nullable column.
            CreateTable(
                "dbo.maidclinicalnote",
                t => new
                    {
                        MAIDClinicalNoteID = t.Int(nullable: false, identity: true),
                        CaregiverName = t.String(nullable: false),
                        RelationToPatient = t.String(nullable: false),
                        WitnessedRequest = t.Boolean(nullable: false),
                        Document_DocumentID = t.Int(nullable: false),
                        SortOrder = t.Int(),
                    })
                .PrimaryKey(t => t.MAIDClinicalNoteID)
                .ForeignKey("dbo.document", t => t.Document_DocumentID, cascadeDelete: true)
                .Index(t => t.Document_DocumentID);
        }
        
        public override void Down()
        {
            // The foreign key is dropped before the index it needs; MySQL refuses to drop an
            // index that a foreign key still needs.
            DropForeignKey("dbo.maidclinicalnote", "Document_DocumentID", "dbo.document");
            DropIndex("dbo.maidclinicalnote", new[] { "Document_DocumentID" });
            // The table is dropped last, after its foreign key and index are gone.
            DropTable("dbo.maidclinicalnote");
        }
    }
}

/*
 * An Entity Framework code-first migration that adds a table of per-prescription checklist fields,
 * each row optionally linked to a row of dbo.document. Up creates the table with its foreign key
 * and index, and Down removes them in reverse order. The IMigrationMetadata members give Entity
 * Framework the migration's identity and stored model.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class MAIDChecklist : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Looks up the resource file named after this class, from which Target reads its stored
        /// model snapshot.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(MAIDChecklist));
        
        string IMigrationMetadata.Id
        {
            // Entity Framework sorts migrations by this identifier's leading digits.
            get { return "202303232249196_MAIDChecklist"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            // Document_DocumentID is declared without nullable: false, so a checklist row may
            // exist without a document.
            CreateTable(
                "dbo.maidchecklistforprescribedmedication",
                c => new
                    {
                        MAIDChecklistForPrescribedMedicationID = c.Int(nullable: false, identity: true),
                        NoticePrescribedMedicationTheOnlyWayForDeathCompleted = c.Boolean(nullable: false),
                        VotesFilteringScore = c.Int(nullable: false),
                        Document_DocumentID = c.Int(),
                    })
                .PrimaryKey(t => t.MAIDChecklistForPrescribedMedicationID)
                .ForeignKey("dbo.document", t => t.Document_DocumentID)
                .Index(t => t.Document_DocumentID);
            
        }
        
        public override void Down()
        {
            // The index and foreign key are dropped before the table that holds their column,
            // undoing Up in reverse.
            DropIndex("dbo.maidchecklistforprescribedmedication", new[] { "Document_DocumentID" });
            DropForeignKey("dbo.maidchecklistforprescribedmedication", "Document_DocumentID", "dbo.document");
            DropTable("dbo.maidchecklistforprescribedmedication");
        }
    }
}

/*
 * Adds a bralatrarelease table linked to dbo.document and a nullable UpdatedDt column on
 * bralatrareleaserequest, and Down removes both. The designer half of this partial class supplies
 * the migration Id that orders it among the other migrations.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class BralatraRelease : DbMigration
    {
        public override void Up()
        {
            // Only CaseId, UpdatedDt and Document_DocumentID allow nulls. PRID has no length limit
            // set, unlike the other strings.
            CreateTable(
                "dbo.bralatrarelease",
                c => new
                    {
                        BralatraReleaseID = c.Int(nullable: false, identity: true),
                        TransactionNo = c.String(nullable: false, maxLength: 25),
                        AccessionNo = c.String(nullable: false, maxLength: 25),
                        CSID = c.String(nullable: false, maxLength: 20),
                        PatientID = c.String(nullable: false, maxLength: 5),
                        FirstName = c.String(nullable: false, maxLength: 100),
                        LastName = c.String(nullable: false, maxLength: 100),
                        Comment = c.String(nullable: false, maxLength: 500),
                        AssignToMD = c.String(nullable: false, maxLength: 10),
                        RequestedDt = c.DateTime(nullable: false),
                        IsUploaded = c.Boolean(nullable: false),
                        IsAssigned = c.Boolean(nullable: false),
                        IsReleased = c.Boolean(nullable: false),
                        IsCanceled = c.Boolean(nullable: false),
                        IsApproved = c.Boolean(nullable: false),
                        RequestNo = c.String(nullable: false, maxLength: 100),
                        PRID = c.String(nullable: false),
                        CaseId = c.String(maxLength: 25),
                        PresID = c.Int(nullable: false),
                        DisplayStatus = c.String(nullable: false, maxLength: 100),
                        CreatedDt = c.DateTime(nullable: false),
                        UpdatedDt = c.DateTime(),
                        Document_DocumentID = c.Int(),
                    })
                .PrimaryKey(t => t.BralatraReleaseID)
                .ForeignKey("dbo.document", t => t.Document_DocumentID)
                .Index(t => t.Document_DocumentID);
            
            // The column is nullable, so rows already in bralatrareleaserequest get null instead
            // of needing a default value.
            AddColumn("dbo.bralatrareleaserequest", "UpdatedDt", c => c.DateTime());
        }
        
        public override void Down()
        {
            // The index and foreign key are removed before the table, in reverse of how Up
            // attached them.
            DropIndex("dbo.bralatrarelease", new[] { "Document_DocumentID" });
            DropForeignKey("dbo.bralatrarelease", "Document_DocumentID", "dbo.document");
            // This column belongs to a different table, so dropping it does not depend on the
            // bralatrarelease steps around it.
            DropColumn("dbo.bralatrareleaserequest", "UpdatedDt");
            // Dropping the table last discards every row stored in it.
            DropTable("dbo.bralatrarelease");
        }
    }
}

namespace MiteRen.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Resources;
    
    public sealed partial class MAIDIntakeForm : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "dbo.maidintakeform",
                c => new
                    {
                        MAIDIntakeFormID = c.Int(nullable: false, identity: true),
                        RequestedDate = c.String(nullable: false),
                        ReferralFrom = c.String(nullable: false),
                        PatientName = c.String(nullable: false),
                        PatientDOB = c.String(nullable: false),
                        HospitalIdentificationNumber = c.Int(nullable: false),
                        IntakeCompleted = c.Boolean(nullable: false),
                        IntakeNurseID = c.Int(nullable: false),
                        Document_DocumentID = c.Int(),
                    })
                .PrimaryKey(t => t.MAIDIntakeFormID)
                .ForeignKey("dbo.document", t => t.Document_DocumentID)
                .Index(t => t.Document_DocumentID);
            
        }
        
        public override void Down()
        {
            DropIndex("dbo.maidintakeform", new[] { "Document_DocumentID" });
            DropForeignKey("dbo.maidintakeform", "Document_DocumentID", "dbo.document");
            DropTable("dbo.maidintakeform");
        }
    }
}

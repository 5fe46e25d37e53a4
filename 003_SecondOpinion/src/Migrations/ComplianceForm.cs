/*
 * Defines an Entity Framework 6 code-first migration that creates the compliance form table and
 * links each row, optionally, to a user and a document type. The migrations runner reads the
 * metadata properties to identify and order the migration. It then calls Up to create the table
 * with its keys and indexes, or Down to remove them in the reverse order.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class ComplianceForm : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Loads this class's resources; the Target property reads the stored model snapshot from
        /// them.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(ComplianceForm));
        
        string IMigrationMetadata.Id
        {
            get { return "202401051723466_ComplianceForm"; }
        }
        
        string IMigrationMetadata.Source
        {
            // Null means no source model snapshot is supplied.
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            CreateTable(
                "dbo.complianceform",
                c => new
                    {
                        ComplianceID = c.Int(nullable: false, identity: true),
                        HasCompliedWithTerms = c.Boolean(nullable: false),
                        DateOfAcceptance = c.DateTime(nullable: false),
                        User_UserID = c.Int(),
                        DocumentType_DocumentTypeID = c.Int(),
                    })
                .PrimaryKey(t => t.ComplianceID)
                .ForeignKey("dbo.user", t => t.User_UserID)
                .ForeignKey("dbo.documenttype", t => t.DocumentType_DocumentTypeID)
                .Index(t => t.User_UserID)
                .Index(t => t.DocumentType_DocumentTypeID);
        }
        
        public override void Down()
        {
            DropIndex("dbo.complianceform", new[] { "DocumentType_DocumentTypeID" });
            DropIndex("dbo.complianceform", new[] { "User_UserID" });
            DropForeignKey("dbo.complianceform", "DocumentType_DocumentTypeID", "dbo.documenttype");
            DropForeignKey("dbo.complianceform", "User_UserID", "dbo.user");
            DropTable("dbo.complianceform");
        }
    }
}

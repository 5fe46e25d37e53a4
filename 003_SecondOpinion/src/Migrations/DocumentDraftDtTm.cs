/*
 * Adds a required DraftDtTm date-time column to dbo.document, and Down drops that column again to
 * restore the earlier schema.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class DocumentDraftDtTm : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.document", "DraftDtTm", c => c.DateTime(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.document", "DraftDtTm");
        }
    }
}

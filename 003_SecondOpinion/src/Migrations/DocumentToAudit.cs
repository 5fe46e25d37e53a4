/*
 * Adds a nullable Document_DocumentID column to Audit, indexes it and makes it a foreign key to
 * Document; Down removes them in reverse order.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class DocumentToAudit : DbMigration
    {
        public override void Up()
        {
            AddColumn("Audit", "Document_DocumentID", c => c.Int());
            CreateIndex("Audit", "Document_DocumentID");
            AddForeignKey("Audit", "Document_DocumentID", "Document", "DocumentID");
        }
        
        public override void Down()
        {
            // The constraint and index go before the column they are built on.
            DropForeignKey("Audit", "Document_DocumentID", "Document");
            DropIndex("Audit", new[] { "Document_DocumentID" });
            DropColumn("Audit", "Document_DocumentID");
        }
    }
}

/*
 * Adds the sleepwakeq table, in which each row may point at one document through an indexed
 * foreign key. Down removes the index, then the key, then the table.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SleepWakeQ : DbMigration
    {
        public override void Up()
        {
            // Document_DocumentID is declared without nullable false, so a row may have no
            // document. snapTerm and IndexCount are required.
            CreateTable(
                "dbo.sleepwakeq",
                c => new
                    {
                        SleepWakeQID = c.Int(nullable: false, identity: true),
                        snapTerm = c.Boolean(nullable: false),
                        IndexCount = c.Int(nullable: false),
                        Document_DocumentID = c.Int(),
                    })
                .PrimaryKey(t => t.SleepWakeQID)
                .ForeignKey("dbo.document", t => t.Document_DocumentID)
                .Index(t => t.Document_DocumentID);
            
        }
        
        public override void Down()
        {
            DropIndex("dbo.sleepwakeq", new[] { "Document_DocumentID" });
            DropForeignKey("dbo.sleepwakeq", "Document_DocumentID", "dbo.document");
            DropTable("dbo.sleepwakeq");
        }
    }
}

/*
 * Creates the coviddaily table, optionally linked to dbo.document, through an Entity Framework
 * migration, and drops it again on rollback.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Migrations;
    
    public partial class CovidDaily : DbMigration
    {
        public override void Up()
        {
            // Document_DocumentID is the only nullable column, so a row need not reference a
            // document, and the index covers that foreign key.
            CreateTable(
                "dbo.coviddaily",
                c => new
                    {
                        CovidDailyID = c.Int(nullable: false, identity: true),
                        Day = c.Int(nullable: false),
                        Hospitalization = c.String(nullable: false),
                        WaitTime = c.DateTime(nullable: false),
                        Document_DocumentID = c.Int(),
                    })
                .PrimaryKey(t => t.CovidDailyID)
                .ForeignKey("dbo.document", t => t.Document_DocumentID)
                .Index(t => t.Document_DocumentID);
            
        }
        
        public override void Down()
        {
            // The index and foreign key are removed before the table, which reverses the order Up
            // built them in.
            DropIndex("dbo.coviddaily", new[] { "Document_DocumentID" });
            DropForeignKey("dbo.coviddaily", "Document_DocumentID", "dbo.document");
            DropTable("dbo.coviddaily");
        }
    }
}

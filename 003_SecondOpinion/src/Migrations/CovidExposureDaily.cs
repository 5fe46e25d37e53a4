/*
 * Entity Framework migration whose Up creates the daily exposure table keyed by an identity column
 * and linked to the document table, and whose Down removes it again.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CovidExposureDaily : DbMigration
    {
        public override void Up()
        {
            // Document_DocumentID is declared without nullable: false, so a row may exist with no
            // document; the index is built on that foreign key column.
            CreateTable(
                "dbo.covidexposuredaily",
                c => new
                    {
                        CovidExposureDailyID = c.Int(nullable: false, identity: true),
                        Headache = c.Boolean(nullable: false),
                        Dry_Cough = c.Int(nullable: false),
                        Sore_Throat = c.Boolean(nullable: false),
                        DateTime = c.DateTime(nullable: false),
                        Document_DocumentID = c.Int(),
                    })
                .PrimaryKey(t => t.CovidExposureDailyID)
                .ForeignKey("dbo.document", t => t.Document_DocumentID)
                .Index(t => t.Document_DocumentID);
        }
        
        public override void Down()
        {
            // Down reverses Up in the opposite order, removing the index and foreign key before
            // dropping the table they depend on.
            DropIndex("dbo.covidexposuredaily", new[] { "Document_DocumentID" });
            DropForeignKey("dbo.covidexposuredaily", "Document_DocumentID", "dbo.document");
            DropTable("dbo.covidexposuredaily");
        }
    }
}

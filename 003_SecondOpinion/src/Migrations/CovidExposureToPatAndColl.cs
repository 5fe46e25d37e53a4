/*
 * Schema migration that adds two tables with the same shape, dbo.covidexposuretopatient and
 * dbo.covidexposuretocolleague: an identity key, a required InfectedOn timestamp and an optional
 * link to dbo.document. Down removes both again.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CovidExposureToPatAndColl : DbMigration
    {
        public override void Up()
        {
            // Document_DocumentID is nullable, so an exposure row can exist without a document;
            // the index speeds lookups and joins on that foreign key.
            CreateTable(
                "dbo.covidexposuretopatient",
                c => new
                    {
                        CovidExposureToPatientID = c.Int(nullable: false, identity: true),
                        InfectedOn = c.DateTime(nullable: false),
                        Document_DocumentID = c.Int(),
                    })
                .PrimaryKey(t => t.CovidExposureToPatientID)
                .ForeignKey("dbo.document", t => t.Document_DocumentID)
                .Index(t => t.Document_DocumentID);
            
            CreateTable(
                "dbo.covidexposuretocolleague",
                c => new
                    {
                        CovidExposureToColleagueID = c.Int(nullable: false, identity: true),
                        InfectedOn = c.DateTime(nullable: false),
                        Document_DocumentID = c.Int(),
                    })
                .PrimaryKey(t => t.CovidExposureToColleagueID)
                .ForeignKey("dbo.document", t => t.Document_DocumentID)
                .Index(t => t.Document_DocumentID);
            
        }
        
        /// <summary>
        /// Indexes and foreign keys go before their tables, and tables go in reverse creation
        /// order, undoing Up; any stored exposure rows are lost.
        /// </summary>
        public override void Down()
        {
            DropIndex("dbo.covidexposuretocolleague", new[] { "Document_DocumentID" });
            DropIndex("dbo.covidexposuretopatient", new[] { "Document_DocumentID" });
            DropForeignKey("dbo.covidexposuretocolleague", "Document_DocumentID", "dbo.document");
            DropForeignKey("dbo.covidexposuretopatient", "Document_DocumentID", "dbo.document");
            DropTable("dbo.covidexposuretocolleague");
            DropTable("dbo.covidexposuretopatient");
        }
    }
}

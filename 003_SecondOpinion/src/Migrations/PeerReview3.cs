/*
 * Adds dbo.peerreviewdocument, a table that links rows of dbo.peerreview to rows of dbo.document
 * with a display position per review, and removes it on rollback. Down reverses Up step by step:
 * first the foreign keys, then the indexes, then the table.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class PeerReview3 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PeerReview3));
        
        string IMigrationMetadata.Id
        {
            get { return "202608312153493_PeerReview3"; }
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
            // The composite unique index lets each DisplayOrder appear only once within a review.
            // For example, review 5 may have documents at orders 1 and 2, but a second row with
            // review 5 and order 1 is rejected. DocumentID gets a plain index with no uniqueness,
            // so one document can be attached to several reviews.
            CreateTable(
                "dbo.peerreviewdocument",
                c => new
                    {
                        PeerReviewDocumentID = c.Int(nullable: false, identity: true),
                        PeerReviewID = c.Int(nullable: false),
                        DocumentID = c.Int(nullable: false),
                        DisplayOrder = c.Int(nullable: false),
                        DateCreated = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.PeerReviewDocumentID)
                .ForeignKey("dbo.peerreview", t => t.PeerReviewID)
                .ForeignKey("dbo.document", t => t.DocumentID)
                .Index(t => new { t.PeerReviewID, t.DisplayOrder }, unique: true)
                .Index(t => t.DocumentID);
        }
        
        public override void Down()
        {
            // The foreign-key constraints are removed before the indexes and the table so that
            // nothing still depends on those objects when they are dropped.
            DropForeignKey("dbo.peerreviewdocument", "DocumentID", "dbo.document");
            DropForeignKey("dbo.peerreviewdocument", "PeerReviewID", "dbo.peerreview");
            DropIndex("dbo.peerreviewdocument", new[] { "DocumentID" });
            DropIndex("dbo.peerreviewdocument", new[] { "PeerReviewID", "DisplayOrder" });
            DropTable("dbo.peerreviewdocument");
        }
    }
}

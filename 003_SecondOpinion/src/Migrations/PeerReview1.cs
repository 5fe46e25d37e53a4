/*
 * Defines the database schema for peer reviews of documents as an Entity Framework code-first
 * migration. Up creates a central peerreview table and four child tables keyed to it: a single
 * snapshot, threaded comments, an activity log and per-user view state. Down reverses this in
 * dependency order. The Up order matters because each foreign key needs its target table to exist
 * first.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PeerReview1 : DbMigration
    {
        /// <summary>
        /// Creates peerreview before any child table, and peerreviewcomment before
        /// peerreviewactivity, because later tables declare foreign keys to earlier ones.
        /// </summary>
        public override void Up()
        {
            // The two unique indexes limit what a document can hold. Each ReviewRound number can
            // appear only once per DocumentID, so rounds 1, 2 and 3 of document 10 are three
            // distinct rows. Each non-null IsActive value can also appear only once per
            // DocumentID. LastPeerReviewActivityID has no foreign key here, so the database does
            // not check it against peerreviewactivity.
            CreateTable(
                "dbo.peerreview",
                c => new
                    {
                        PeerReviewID = c.Int(nullable: false, identity: true),
                        DocumentID = c.Int(nullable: false),
                        SiteID = c.Int(nullable: false),
                        StartedByUserID = c.Int(nullable: false),
                        ReviewRound = c.Int(nullable: false),
                        DocumentVersionID = c.Int(),
                        StatusID = c.Int(nullable: false),
                        IsActive = c.Boolean(),
                        CreatedOnWebsiteUserID = c.Int(nullable: false),
                        CreatedDateTime = c.DateTime(nullable: false),
                        EditedOnWebsiteUserID = c.Int(),
                        EditedDateTime = c.DateTime(),
                        Title = c.String(maxLength: 1000, unicode: false, storeType: "nvarchar"),
                        LastPeerReviewActivityID = c.Long(),
                        LastActivityDateTime = c.DateTime(nullable: false),
                        TimeZoneMinuteOffset = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PeerReviewID)
                .Index(t => new { t.DocumentID, t.IsActive }, unique: true)
                .Index(t => new { t.DocumentID, t.ReviewRound }, unique: true)
                .Index(t => new { t.SiteID, t.StatusID, t.LastActivityDateTime })
                .Index(t => new { t.StartedByUserID, t.StatusID, t.LastActivityDateTime });
            
            // The primary key is also the foreign key to peerreview, so a review has at most one
            // snapshot row. No cascade delete is declared on this key, so a review that still has
            // a snapshot cannot be deleted until the snapshot is removed.
            CreateTable(
                "dbo.peerreviewsnapshot",
                c => new
                    {
                        PeerReviewID = c.Int(nullable: false),
                        SnapshotXML = c.String(nullable: false, unicode: false),
                    })
                .PrimaryKey(t => t.PeerReviewID)
                .ForeignKey("dbo.peerreview", t => t.PeerReviewID)
                .Index(t => t.PeerReviewID);
            
            // Deleting a review cascades to its comments. ParentPeerReviewCommentID points back
            // into this same table, which lets comments form reply threads, and that
            // self-reference has no cascade. The composite indexes support listing comments by
            // review and section, and listing replies under a parent, each in CreatedDateTime
            // order.
            CreateTable(
                "dbo.peerreviewcomment",
                c => new
                    {
                        PeerReviewCommentID = c.Long(nullable: false, identity: true),
                        PeerReviewID = c.Int(nullable: false),
                        SectionKey = c.String(nullable: false, maxLength: 200, unicode: false, storeType: "nvarchar"),
                        BodyText = c.String(maxLength: 500, unicode: false, storeType: "nvarchar"),
                        ParentPeerReviewCommentID = c.Long(),
                        SectionText = c.String(nullable: false, unicode: false),
                        WebsiteUserID = c.Int(nullable: false),
                        CreatedDateTime = c.DateTime(nullable: false),
                        EditedOnWebsiteUserID = c.Int(),
                        EditedDateTime = c.DateTime(),
                        IsAssigned = c.Boolean(nullable: false),
                        PrivateReviewUserID = c.Int(),
                        AssignedDateTime = c.DateTime(),
                    })
                .PrimaryKey(t => t.PeerReviewCommentID)
                .ForeignKey("dbo.peerreview", t => t.PeerReviewID, cascadeDelete: true)
                .ForeignKey("dbo.peerreviewcomment", t => t.ParentPeerReviewCommentID)
                .Index(t => new { t.PeerReviewID, t.SectionKey, t.CreatedDateTime })
                .Index(t => new { t.ParentPeerReviewCommentID, t.CreatedDateTime });
            
            // Deleting a review cascades to its activities. The optional link to a comment does
            // not cascade, so a comment that activity rows still reference cannot be deleted on
            // its own.
            CreateTable(
                "dbo.peerreviewactivity",
                c => new
                    {
                        PeerReviewActivityID = c.Long(nullable: false, identity: true),
                        PeerReviewID = c.Int(nullable: false),
                        ActivityType = c.Int(nullable: false),
                        WebsiteUserID = c.Int(nullable: false),
                        PeerReviewCommentID = c.Long(),
                        CreatedDateTime = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.PeerReviewActivityID)
                .ForeignKey("dbo.peerreview", t => t.PeerReviewID, cascadeDelete: true)
                .ForeignKey("dbo.peerreviewcomment", t => t.PeerReviewCommentID)
                .Index(t => new { t.PeerReviewID, t.PeerReviewActivityID })
                .Index(t => t.PeerReviewCommentID);
            
            // The unique (PeerReviewID, UserID) index allows one state row per user per review. A
            // second insert for the same pair fails. UserID carries no foreign key, and its
            // separate index serves lookups by user across reviews.
            CreateTable(
                "dbo.peerreviewuserstate",
                c => new
                    {
                        PeerReviewUserStateID = c.Long(nullable: false, identity: true),
                        PeerReviewID = c.Int(nullable: false),
                        UserID = c.Int(nullable: false),
                        CurrentStateKey = c.Long(),
                        LastViewedDateTime = c.DateTime(),
                    })
                .PrimaryKey(t => t.PeerReviewUserStateID)
                .ForeignKey("dbo.peerreview", t => t.PeerReviewID, cascadeDelete: true)
                .Index(t => new { t.PeerReviewID, t.UserID }, unique: true)
                .Index(t => t.UserID);
            
        }
        
        /// <summary>
        /// Undoes Up in three phases: foreign keys first, then indexes, then tables.
        /// </summary>
        public override void Down()
        {
            // Foreign keys are dropped first so that no remaining constraint blocks the later
            // index and table drops.
            DropForeignKey("dbo.peerreviewuserstate", "PeerReviewID", "dbo.peerreview");
            DropForeignKey("dbo.peerreviewactivity", "PeerReviewCommentID", "dbo.peerreviewcomment");
            DropForeignKey("dbo.peerreviewactivity", "PeerReviewID", "dbo.peerreview");
            DropForeignKey("dbo.peerreviewcomment", "ParentPeerReviewCommentID", "dbo.peerreviewcomment");
            DropForeignKey("dbo.peerreviewcomment", "PeerReviewID", "dbo.peerreview");
            DropForeignKey("dbo.peerreviewsnapshot", "PeerReviewID", "dbo.peerreview");
            // Each index is named by the same column list that Up used to create it.
            DropIndex("dbo.peerreviewuserstate", new[] { "UserID" });
            DropIndex("dbo.peerreviewuserstate", new[] { "PeerReviewID", "UserID" });
            DropIndex("dbo.peerreviewactivity", new[] { "PeerReviewCommentID" });
            DropIndex("dbo.peerreviewactivity", new[] { "PeerReviewID", "PeerReviewActivityID" });
            DropIndex("dbo.peerreviewcomment", new[] { "ParentPeerReviewCommentID", "CreatedDateTime" });
            DropIndex("dbo.peerreviewcomment", new[] { "PeerReviewID", "SectionKey", "CreatedDateTime" });
            DropIndex("dbo.peerreviewsnapshot", new[] { "PeerReviewID" });
            DropIndex("dbo.peerreview", new[] { "StartedByUserID", "StatusID", "LastActivityDateTime" });
            DropIndex("dbo.peerreview", new[] { "SiteID", "StatusID", "LastActivityDateTime" });
            DropIndex("dbo.peerreview", new[] { "DocumentID", "ReviewRound" });
            DropIndex("dbo.peerreview", new[] { "DocumentID", "IsActive" });
            // Child tables are dropped before peerreview, and peerreviewactivity is dropped before
            // peerreviewcomment, which is the reverse of the creation order in Up.
            DropTable("dbo.peerreviewuserstate");
            DropTable("dbo.peerreviewactivity");
            DropTable("dbo.peerreviewcomment");
            DropTable("dbo.peerreviewsnapshot");
            DropTable("dbo.peerreview");
        }
    }
}

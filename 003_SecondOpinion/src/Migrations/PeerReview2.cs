/*
 * Entity Framework migration that creates dbo.peerreviewassignment, which links a peer review to a
 * recipient identified by a type and an ID. Up builds the table, adds a uniqueness rule and a
 * lookup index, then ties PeerReviewID to dbo.peerreview. Down removes the key and then the table.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PeerReview2 : DbMigration
    {
        public override void Up()
        {
            // IsActive defaults to true in the database, so rows inserted without it start active;
            // CreatedDt has no default and must be supplied.
            CreateTable(
                "dbo.peerreviewassignment",
                c => new
                    {
                        PeerReviewAssignmentID = c.Int(nullable: false, identity: true),
                        PeerReviewID = c.Int(nullable: false),
                        RecipientType = c.Int(nullable: false),
                        RecipientID = c.Int(nullable: false),
                        IsActive = c.Boolean(nullable: false, defaultValue: true),
                        Status = c.Int(nullable: false),
                        CreatedDt = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.PeerReviewAssignmentID);
            
            // A given recipient (type plus ID) can hold only one row per review; a second insert
            // with the same three values fails.
            CreateIndex("dbo.peerreviewassignment", new[] { "PeerReviewID", "RecipientType", "RecipientID" }, unique: true, name: "UX_peerreviewassignment_Review_Recipient");
            // This index starts with the recipient columns and IsActive, so it serves lookups of a
            // recipient's active assignments.
            CreateIndex("dbo.peerreviewassignment", new[] { "RecipientType", "RecipientID", "IsActive", "PeerReviewID" }, name: "IX_peerreviewassignment_Recipient_Active_Review");
            // Because cascadeDelete is false, a peerreview row that still has assignments cannot
            // be deleted.
            AddForeignKey("dbo.peerreviewassignment", "PeerReviewID", "dbo.peerreview", "PeerReviewID", cascadeDelete: false);
        }
        
        public override void Down()
        {
            // The foreign key goes before the table it belongs to.
            DropForeignKey("dbo.peerreviewassignment", "PeerReviewID", "dbo.peerreview");
            DropTable("dbo.peerreviewassignment");
        }
    }
}

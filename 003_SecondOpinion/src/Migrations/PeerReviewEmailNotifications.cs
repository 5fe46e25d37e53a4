/*
 * Creates the peerreviewemailstate table, which keeps, for each peer review and user, the last
 * notified item ID and the time of the last email. Down removes its foreign key, its index and
 * then the table.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class PeerReviewEmailNotifications : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PeerReviewEmailNotifications));

        string IMigrationMetadata.Id
        {
            get { return "202609041903472_PeerReviewEmailNotifications"; }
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
            // The unique index on PeerReviewID and UserID allows at most one row per review and
            // user pair. Both Last columns are nullable, so a row can exist that records no
            // notification yet.
            CreateTable(
                "dbo.peerreviewemailstate",
                c => new
                    {
                        PeerReviewEmailStateID = c.Int(nullable: false, identity: true),
                        PeerReviewID = c.Int(nullable: false),
                        UserID = c.Int(nullable: false),
                        LastNotifiedItemID = c.Long(),
                        LastEmailSentTime = c.DateTime(),
                    })
                .PrimaryKey(t => t.PeerReviewEmailStateID)
                .ForeignKey("dbo.peerreview", t => t.PeerReviewID)
                .Index(t => new { t.PeerReviewID, t.UserID }, unique: true);
        }

        public override void Down()
        {
            // Removal runs in the reverse of creation: the foreign key first, then the index, then
            // the table itself.
            DropForeignKey("dbo.peerreviewemailstate", "PeerReviewID", "dbo.peerreview");
            DropIndex("dbo.peerreviewemailstate", new[] { "PeerReviewID", "UserID" });
            DropTable("dbo.peerreviewemailstate");
        }
    }
}

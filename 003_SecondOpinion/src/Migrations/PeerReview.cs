/*
 * Adds a required boolean PeerReviewAttr column to the user table, and Down drops it again.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class PeerReview : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.user", "PeerReviewAttr", c => c.Boolean(nullable: false));
            // Runs after AddColumn and sets every row with a non-negative UserID to false.
            Sql("update `user` set `PeerReviewAttr`='0' where `UserID`>=0;");
        }
        
        public override void Down()
        {
            DropColumn("dbo.user", "PeerReviewAttr");
        }
    }
}

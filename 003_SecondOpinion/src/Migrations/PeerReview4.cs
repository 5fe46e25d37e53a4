/*
 * Adds a non-nullable IsReady flag to the peerreview table, and drops it again on rollback.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PeerReview4 : DbMigration
    {
        public override void Up()
        {
            // The false default fills rows that already exist, so the non-null column can be added
            // to a populated table.
            AddColumn("dbo.peerreview", "IsReady", c => c.Boolean(nullable: false, defaultValue: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.peerreview", "IsReady");
        }
    }
}

/*
 * Migration that creates the userremovedshares join table, pairing users with shares; Down takes
 * it apart in reverse order.
 */
using System;
using System.Data.Entity.Migrations;

namespace SecondOpinion.Migrations
{
    public partial class deleteClaimedShare : DbMigration
    {
        public override void Up()
        {
            // The composite primary key allows each user-share pair at most once, and cascade
            // deletes remove a pair whenever either its user or its share is deleted.
            CreateTable(
                "dbo.userremovedshares",
                c => new
                    {
                        User_UserID = c.Int(nullable: false),
                        Share_ShareID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.User_UserID, t.Share_ShareID })
                .ForeignKey("dbo.user", t => t.User_UserID, cascadeDelete: true)
                .ForeignKey("dbo.share", t => t.Share_ShareID, cascadeDelete: true)
                .Index(t => t.User_UserID)
                .Index(t => t.Share_ShareID);
        }
        
        public override void Down()
        {
            // The indexes and foreign keys are dropped first, so that the table itself can then be
            // removed.
            DropIndex("dbo.userremovedshares", new[] { "Share_ShareID" });
            DropIndex("dbo.userremovedshares", new[] { "User_UserID" });
            DropForeignKey("dbo.userremovedshares", "Share_ShareID", "dbo.share");
            DropForeignKey("dbo.userremovedshares", "User_UserID", "dbo.user");
            DropTable("dbo.userremovedshares");
        }
    }
}

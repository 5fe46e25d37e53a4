/*
 * Replaces the single-column links between user and group (user.Group_GroupID, group.User_UserID
 * and group.User_UserID1) with a GroupUser join table that holds one row per group–user pair. Down
 * re-adds the old columns and rebuilds their indexes and keys after dropping GroupUser.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class groupIssue : DbMigration
    {
        public override void Up()
        {
            // Foreign keys and indexes are removed before the columns are dropped at the end,
            // because a column cannot be dropped while a constraint or index still references it;
            // no step copies the old links into GroupUser.
            DropForeignKey("dbo.user", "Group_GroupID", "dbo.group");
            DropForeignKey("dbo.group", "User_UserID", "dbo.user");
            DropForeignKey("dbo.group", "User_UserID1", "dbo.user");
            DropIndex("dbo.user", new[] { "Group_GroupID" });
            DropIndex("dbo.group", new[] { "User_UserID" });
            DropIndex("dbo.group", new[] { "User_UserID1" });
            // The composite key allows each pair only once, and cascade delete removes membership
            // rows when their group or user is deleted.
            CreateTable(
                "dbo.GroupUser",
                c => new
                    {
                        Group_GroupID = c.Int(nullable: false),
                        User_UserID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Group_GroupID, t.User_UserID })
                .ForeignKey("dbo.group", t => t.Group_GroupID, cascadeDelete: true)
                .ForeignKey("dbo.user", t => t.User_UserID, cascadeDelete: true)
                .Index(t => t.Group_GroupID)
                .Index(t => t.User_UserID);
            
            DropColumn("dbo.user", "Group_GroupID");
            DropColumn("dbo.group", "User_UserID");
            DropColumn("dbo.group", "User_UserID1");
        }
        
        public override void Down()
        {
            AddColumn("dbo.group", "User_UserID1", c => c.Int());
            AddColumn("dbo.group", "User_UserID", c => c.Int());
            AddColumn("dbo.user", "Group_GroupID", c => c.Int());
            DropIndex("dbo.GroupUser", new[] { "User_UserID" });
            DropIndex("dbo.GroupUser", new[] { "Group_GroupID" });
            DropForeignKey("dbo.GroupUser", "User_UserID", "dbo.user");
            DropForeignKey("dbo.GroupUser", "Group_GroupID", "dbo.group");
            DropTable("dbo.GroupUser");
            CreateIndex("dbo.group", "User_UserID1");
            CreateIndex("dbo.group", "User_UserID");
            CreateIndex("dbo.user", "Group_GroupID");
            AddForeignKey("dbo.group", "User_UserID1", "dbo.user", "UserID");
            AddForeignKey("dbo.group", "User_UserID", "dbo.user", "UserID");
            AddForeignKey("dbo.user", "Group_GroupID", "dbo.group", "GroupID");
        }
    }
}

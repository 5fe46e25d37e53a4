/*
 * Replaces the GroupUser join table with direct foreign-key columns on user and group, and Down
 * restores the join table. In both directions, foreign keys and indexes are removed before the
 * tables or columns they reference.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class UserRestrictedByGroups : DbMigration
    {
        public override void Up()
        {
            DropForeignKey("dbo.GroupUser", "Group_GroupID", "dbo.group");
            DropForeignKey("dbo.GroupUser", "User_UserID", "dbo.user");
            DropIndex("dbo.GroupUser", new[] { "Group_GroupID" });
            DropIndex("dbo.GroupUser", new[] { "User_UserID" });
            // The new columns are nullable ints, so rows already in user and group need no value.
            AddColumn("dbo.user", "Group_GroupID", c => c.Int());
            AddColumn("dbo.group", "User_UserID", c => c.Int());
            AddColumn("dbo.group", "User_UserID1", c => c.Int());
            AddForeignKey("dbo.user", "Group_GroupID", "dbo.group", "GroupID");
            AddForeignKey("dbo.group", "User_UserID", "dbo.user", "UserID");
            AddForeignKey("dbo.group", "User_UserID1", "dbo.user", "UserID");
            CreateIndex("dbo.user", "Group_GroupID");
            CreateIndex("dbo.group", "User_UserID");
            CreateIndex("dbo.group", "User_UserID1");
            // Rows in GroupUser are not copied into the new columns before the table is dropped.
            DropTable("dbo.GroupUser");
        }
        
        public override void Down()
        {
            // The table is recreated with a composite primary key on both IDs, so each user-group
            // pair appears at most once. The table comes back empty.
            CreateTable(
                "dbo.GroupUser",
                c => new
                    {
                        Group_GroupID = c.Int(nullable: false),
                        User_UserID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Group_GroupID, t.User_UserID });
            
            DropIndex("dbo.group", new[] { "User_UserID1" });
            DropIndex("dbo.group", new[] { "User_UserID" });
            DropIndex("dbo.user", new[] { "Group_GroupID" });
            DropForeignKey("dbo.group", "User_UserID1", "dbo.user");
            DropForeignKey("dbo.group", "User_UserID", "dbo.user");
            DropForeignKey("dbo.user", "Group_GroupID", "dbo.group");
            DropColumn("dbo.group", "User_UserID1");
            DropColumn("dbo.group", "User_UserID");
            DropColumn("dbo.user", "Group_GroupID");
            // With cascadeDelete, deleting a user or group also deletes its GroupUser rows.
            CreateIndex("dbo.GroupUser", "User_UserID");
            CreateIndex("dbo.GroupUser", "Group_GroupID");
            AddForeignKey("dbo.GroupUser", "User_UserID", "dbo.user", "UserID", cascadeDelete: true);
            AddForeignKey("dbo.GroupUser", "Group_GroupID", "dbo.group", "GroupID", cascadeDelete: true);
        }
    }
}

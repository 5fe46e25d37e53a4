/*
 * Adds an optional foreign key column from Template to User and indexes it; Down takes all of it
 * away again.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class UserToTemplate : DbMigration
    {
        public override void Up()
        {
            AddColumn("Template", "User_UserID", c => c.Int());
            AddForeignKey("Template", "User_UserID", "User", "UserID");
            CreateIndex("Template", "User_UserID");
        }
        
        public override void Down()
        {
            // The index and constraint are removed before the column, since both depend on it.
            DropIndex("Template", new[] { "User_UserID" });
            DropForeignKey("Template", "User_UserID", "User");
            DropColumn("Template", "User_UserID");
        }
    }
}

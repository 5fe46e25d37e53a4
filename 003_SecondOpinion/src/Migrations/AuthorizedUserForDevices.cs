/*
 * Links RstDevices rows to a User through a nullable AuthorizedUser_UserID column, with a foreign
 * key and an index; Down undoes these steps in reverse.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class AuthorizedUserForDevices : DbMigration
    {
        public override void Up()
        {
            AddColumn("RstDevices", "AuthorizedUser_UserID", c => c.Int());
            AddForeignKey("RstDevices", "AuthorizedUser_UserID", "User", "UserID");
            CreateIndex("RstDevices", "AuthorizedUser_UserID");
        }
        
        public override void Down()
        {
            // The index and foreign key are removed first so nothing still refers to the column
            // when it is dropped.
            DropIndex("RstDevices", new[] { "AuthorizedUser_UserID" });
            DropForeignKey("RstDevices", "AuthorizedUser_UserID", "User");
            DropColumn("RstDevices", "AuthorizedUser_UserID");
        }
    }
}

/*
 * Entity Framework migration that adds a nullable self-referencing key to the user table, so one
 * user row can point at another.
 */
using System.Data.Entity.Migrations;

namespace SecondOpinion.Migrations
{
    public partial class AuthorNotificationRequest : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.user", "AuthorNotificationRequest_UserID", c => c.Int());
            AddForeignKey("dbo.user", "AuthorNotificationRequest_UserID", "dbo.user", "UserID");
            CreateIndex("dbo.user", "AuthorNotificationRequest_UserID");
        }
        
        public override void Down()
        {
            // Down undoes Up in reverse order, because the index and foreign key must be removed
            // before the column they depend on can be dropped.
            DropIndex("dbo.user", new[] { "AuthorNotificationRequest_UserID" });
            DropForeignKey("dbo.user", "AuthorNotificationRequest_UserID", "dbo.user");
            DropColumn("dbo.user", "AuthorNotificationRequest_UserID");
        }
    }
}

/*
 * Adds an optional owner to communityfile as a nullable column keyed to user.UserID and indexed;
 * Down undoes each step in reverse.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class CommFileMyOwner : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.communityfile", "MyOwner_UserID", c => c.Int());
            AddForeignKey("dbo.communityfile", "MyOwner_UserID", "dbo.user", "UserID");
            CreateIndex("dbo.communityfile", "MyOwner_UserID");
        }
        
        public override void Down()
        {
            // The index and key go first, because the column cannot be dropped while they still
            // use it.
            DropIndex("dbo.communityfile", new[] { "MyOwner_UserID" });
            DropForeignKey("dbo.communityfile", "MyOwner_UserID", "dbo.user");
            DropColumn("dbo.communityfile", "MyOwner_UserID");
        }
    }
}

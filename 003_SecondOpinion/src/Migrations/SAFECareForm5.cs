/*
 * Removes the nullable Reviewer_UserID link from dbo.safecareform to dbo.user; Down restores the
 * column, its index and the foreign key.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class SAFECareForm5 : DbMigration
    {
        public override void Up()
        {
            // The key and index depend on the column, so both go first.
            DropForeignKey("dbo.safecareform", "Reviewer_UserID", "dbo.user");
            DropIndex("dbo.safecareform", new[] { "Reviewer_UserID" });
            DropColumn("dbo.safecareform", "Reviewer_UserID");
        }
        
        public override void Down()
        {
            AddColumn("dbo.safecareform", "Reviewer_UserID", c => c.Int());
            CreateIndex("dbo.safecareform", "Reviewer_UserID");
            // Reverses Up's order: the column must exist before its index and key.
            AddForeignKey("dbo.safecareform", "Reviewer_UserID", "dbo.user", "UserID");
        }
    }
}

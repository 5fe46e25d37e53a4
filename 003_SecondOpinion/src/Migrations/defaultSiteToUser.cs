/*
 * Gives each user an optional default site through a nullable DefaultSite_SiteID column that
 * references site.SiteID, with a foreign key and an index; Down removes them in reverse order.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class defaultSiteToUser : DbMigration
    {
        public override void Up()
        {
            // The column is nullable, so existing users start with no default site.
            AddColumn("user", "DefaultSite_SiteID", c => c.Int());
            AddForeignKey("user", "DefaultSite_SiteID", "site", "SiteID");
            CreateIndex("user", "DefaultSite_SiteID");
        }
        
        public override void Down()
        {
            DropIndex("user", new[] { "DefaultSite_SiteID" });
            DropForeignKey("user", "DefaultSite_SiteID", "site");
            DropColumn("user", "DefaultSite_SiteID");
        }
    }
}

/*
 * Adds optional references from dbo.Audit to dbo.User, dbo.Site and dbo.Template: Up adds three
 * integer columns, makes each a foreign key and indexes it, and Down removes them in the opposite
 * order.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class DBToAudit : DbMigration
    {
        public override void Up()
        {
            // The new columns are nullable, so existing audit rows stay valid with a null in each
            // one.
            AddColumn("dbo.Audit", "CurrentUser_UserID", c => c.Int());
            AddColumn("dbo.Audit", "Site_SiteID", c => c.Int());
            AddColumn("dbo.Audit", "Template_TemplateID", c => c.Int());
            AddForeignKey("dbo.Audit", "CurrentUser_UserID", "dbo.User", "UserID");
            AddForeignKey("dbo.Audit", "Site_SiteID", "dbo.Site", "SiteID");
            AddForeignKey("dbo.Audit", "Template_TemplateID", "dbo.Template", "TemplateID");
            CreateIndex("dbo.Audit", "CurrentUser_UserID");
            CreateIndex("dbo.Audit", "Site_SiteID");
            CreateIndex("dbo.Audit", "Template_TemplateID");
        }
        
        public override void Down()
        {
            DropIndex("dbo.Audit", new[] { "Template_TemplateID" });
            DropIndex("dbo.Audit", new[] { "Site_SiteID" });
            DropIndex("dbo.Audit", new[] { "CurrentUser_UserID" });
            DropForeignKey("dbo.Audit", "Template_TemplateID", "dbo.Template");
            DropForeignKey("dbo.Audit", "Site_SiteID", "dbo.Site");
            DropForeignKey("dbo.Audit", "CurrentUser_UserID", "dbo.User");
            // Columns are dropped last, after the foreign keys that constrain them are gone.
            DropColumn("dbo.Audit", "Template_TemplateID");
            DropColumn("dbo.Audit", "Site_SiteID");
            DropColumn("dbo.Audit", "CurrentUser_UserID");
        }
    }
}

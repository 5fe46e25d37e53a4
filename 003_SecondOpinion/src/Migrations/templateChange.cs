/*
 * Replaces the TemplateSite join table with one nullable Site_SiteID foreign key on dbo.Template,
 * so each template belongs to at most one site. Down rebuilds the join table with its composite
 * key, indexes and cascading foreign keys, then removes the column.
 */
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace SecondOpinion.Migrations
{
    public sealed class templateChange : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(templateChange));

        string IMigrationMetadata.Id
        {
            get { return "201407141708590_templateChange"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        public override void Up()
        {
            // The join table's rows are not read before it is dropped.
            DropTable("dbo.TemplateSite");
            AddColumn("dbo.Template", "Site_SiteID", c => c.Int());
            AddForeignKey("dbo.Template", "Site_SiteID", "dbo.Site", "SiteID");
            CreateIndex("dbo.Template", "Site_SiteID");
            // Gives every template with templateid > 0 the siteid of the one row the subquery
            // returns. With no sites the subquery yields NULL, and templates stay unlinked.
            Sql("update `template` set `site_siteid` = (select `siteid` from `site` limit 1) where templateid > 0");
        }

        public override void Down()
        {
            // The join table comes back empty, and Site_SiteID values are not copied into it.
            CreateTable(
                "dbo.TemplateSite",
                c => new
                    {
                        Template_TemplateID = c.Int(nullable: false),
                        Site_SiteID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Template_TemplateID, t.Site_SiteID });
            
            DropIndex("dbo.Template", new[] { "Site_SiteID" });
            DropForeignKey("dbo.Template", "Site_SiteID", "dbo.Site");
            DropColumn("dbo.Template", "Site_SiteID");
            CreateIndex("dbo.TemplateSite", "Site_SiteID");
            CreateIndex("dbo.TemplateSite", "Template_TemplateID");
            AddForeignKey("dbo.TemplateSite", "Site_SiteID", "dbo.Site", "SiteID", cascadeDelete: true);
            AddForeignKey("dbo.TemplateSite", "Template_TemplateID", "dbo.Template", "TemplateID", cascadeDelete: true);
        }
    }
}

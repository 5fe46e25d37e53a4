/*
 * Entity Framework migration that creates the communityfile table, with each row optionally linked
 * to a site row through a nullable foreign key, and removes the table again on rollback.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CommunityFiles : DbMigration
    {
        public override void Up()
        {
            // Site_SiteID is nullable, so a file can exist without a site, and the index on it
            // serves lookups by site.
            CreateTable(
                "communityfile",
                c => new
                    {
                        CommunityFileID = c.Int(nullable: false, identity: true),
                        FilePath = c.String(unicode: false),
                        Description = c.String(unicode: false),
                        Local = c.Boolean(nullable: false),
                        LastUpdatedTime = c.DateTime(nullable: false),
                        CreationTime = c.DateTime(nullable: false),
                        Site_SiteID = c.Int(),
                    })
                .PrimaryKey(t => t.CommunityFileID)
                .ForeignKey("site", t => t.Site_SiteID)
                .Index(t => t.Site_SiteID);
            
        }
        
        public override void Down()
        {
            // The index and foreign key are dropped before the table, which undoes Up in reverse
            // order.
            DropIndex("communityfile", new[] { "Site_SiteID" });
            DropForeignKey("communityfile", "Site_SiteID", "site");
            DropTable("communityfile");
        }
    }
}

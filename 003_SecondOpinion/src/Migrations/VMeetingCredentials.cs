/*
 * Migration that creates the vmeetingcredential table and drops it again on rollback. Each row
 * holds a host string and optional links to a user and a site.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class VMeetingCredentials : DbMigration
    {
        public override void Up()
        {
            // Both link columns are nullable ints, so a credential may point to a user, a site,
            // both or neither. Each link column gets a foreign key and its own index.
            CreateTable(
                "vmeetingcredential",
                c => new
                    {
                        VMeetingCredentialID = c.Int(nullable: false, identity: true),
                        host = c.String(unicode: false),
                        User_UserID = c.Int(),
                        Site_SiteID = c.Int(),
                    })
                .PrimaryKey(t => t.VMeetingCredentialID)
                .ForeignKey("user", t => t.User_UserID)
                .ForeignKey("site", t => t.Site_SiteID)
                .Index(t => t.User_UserID)
                .Index(t => t.Site_SiteID);
        }
        
        /// <summary>
        /// Undoes Up step by step. The table is dropped last, after its foreign keys and indexes.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("vmeetingcredential", "Site_SiteID", "site");
            DropForeignKey("vmeetingcredential", "User_UserID", "user");
            DropIndex("vmeetingcredential", new[] { "Site_SiteID" });
            DropIndex("vmeetingcredential", new[] { "User_UserID" });
            DropTable("vmeetingcredential");
        }
    }
}

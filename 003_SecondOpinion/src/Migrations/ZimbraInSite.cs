/*
 * Adds three nullable non-Unicode text columns to dbo.Site that hold a Zimbra username, password
 * and URL. Down drops them in the reverse of the order Up added them.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace SecondOpinion.Migrations
{
    public sealed class ZimbraInSite : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ZimbraInSite));

        string IMigrationMetadata.Id
        {
            get { return "201403102258439_ZimbraInSite"; }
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
            AddColumn("dbo.Site", "ZimbraUsername", c => c.String(unicode: false));
            AddColumn("dbo.Site", "ZimbraPassword", c => c.String(unicode: false));
            // No length is given, so the provider picks its default size for each of these string
            // columns.
            AddColumn("dbo.Site", "ZimbraURL", c => c.String(unicode: false));
        }

        public override void Down()
        {
            DropColumn("dbo.Site", "ZimbraURL");
            DropColumn("dbo.Site", "ZimbraPassword");
            DropColumn("dbo.Site", "ZimbraUsername");
        }
    }
}

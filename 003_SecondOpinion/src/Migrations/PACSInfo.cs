/*
 * Adds three non-Unicode text columns to dbo.Site for a PACS address, port and AET. Down drops
 * them again in reverse order.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace SecondOpinion.Migrations
{
    public sealed class PACSInfo : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PACSInfo));

        string IMigrationMetadata.Id
        {
            get { return "201311122314575_PACSInfo"; }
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
            AddColumn("dbo.Site", "PACSAET", c => c.String(unicode: false));
            AddColumn("dbo.Site", "PACSAddress", c => c.String(unicode: false));
            // The port is stored as text, so nothing here limits it to numbers. All three columns
            // are nullable, so existing sites get NULL.
            AddColumn("dbo.Site", "PACSPort", c => c.String(unicode: false));
        }

        public override void Down()
        {
            DropColumn("dbo.Site", "PACSPort");
            DropColumn("dbo.Site", "PACSAddress");
            DropColumn("dbo.Site", "PACSAET");
        }
    }
}

/*
 * Adds a nullable, non-Unicode SigRConId text column to dbo.User and removes it in Down.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace SecondOpinion.Migrations
{
    public sealed class SigRConIdToUser : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SigRConIdToUser));

        string IMigrationMetadata.Id
        {
            get { return "201406251726293_SigRConIdToUser"; }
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
            // DBSigRConnection drops this column again and re-adds it in its own Down, so this
            // migration must be applied before that one and reverted after it.
            AddColumn("dbo.User", "SigRConId", c => c.String(unicode: false));
        }

        public override void Down()
        {
            DropColumn("dbo.User", "SigRConId");
        }
    }
}

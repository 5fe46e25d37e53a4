/*
 * Adds an isPreg Boolean column to dbo.Patient and drops it in Down, which discards any stored
 * values.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace SecondOpinion.Migrations
{
    public sealed class isPregToPatient : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(isPregToPatient));

        string IMigrationMetadata.Id
        {
            get { return "201404102314199_isPregToPatient"; }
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
            // Boolean() is nullable by default, so existing patients get NULL. That gives three
            // states: true, false and unset.
            AddColumn("dbo.Patient", "isPreg", c => c.Boolean());
        }

        public override void Down()
        {
            DropColumn("dbo.Patient", "isPreg");
        }
    }
}

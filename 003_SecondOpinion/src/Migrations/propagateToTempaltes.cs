/*
 * Adds a required propagate Boolean column to dbo.Template, and Down drops it along with its
 * values.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace SecondOpinion.Migrations
{
    public sealed class propagateToTempaltes : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(propagateToTempaltes));

        string IMigrationMetadata.Id
        {
            get { return "201407141821386_propagateToTempaltes"; }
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
            // Unlike a nullable Boolean, every template row must hold a value here. No
            // defaultValue is passed, so what existing rows receive is left to the provider.
            AddColumn("dbo.Template", "propagate", c => c.Boolean(nullable: false));
        }

        public override void Down()
        {
            DropColumn("dbo.Template", "propagate");
        }
    }
}

/*
 * Entity Framework migration that adds a required string column named ZCallout to
 * dbo.scheduleappointment, which Down removes again.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class ZCallout : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ZCallout));

        string IMigrationMetadata.Id
        {
            get { return "202309282115350_ZCallout"; }
        }

        /// <summary>
        /// Returning null means no source model snapshot is supplied for this migration.
        /// </summary>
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
            // Because nullable is false, the column is required in the schema, so every
            // appointment row must hold a string value.
            AddColumn("dbo.scheduleappointment", "ZCallout", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.scheduleappointment", "ZCallout");
        }
    }
}

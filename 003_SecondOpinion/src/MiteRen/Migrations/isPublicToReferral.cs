/*
 * Adds a boolean isPublic column to dbo.Referral with a default of false, and drops it on
 * downgrade.
 */
namespace MiteRen.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class isPublicToReferral : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Loads the embedded resources named after this class, where the Target model snapshot is
        /// stored.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(isPublicToReferral));

        public override void Up()
        {
            AddColumn("dbo.Referral", "isPublic", c => c.Boolean(defaultValue: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Referral", "isPublic");
        }

        string IMigrationMetadata.Id
        {
            get { return "201401292004001_isPublicToReferral"; }
        }

        string IMigrationMetadata.Source
        {
            // A null Source means no model snapshot of the state before this migration is
            // supplied.
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}

/*
 * Adds a boolean RestrictedSpecialist column to dbo.User with a default of false, and removes it
 * again on downgrade.
 */
namespace MiteRen.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class RestrictedSpecialist : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(RestrictedSpecialist));

        string IMigrationMetadata.Id
        {
            // Entity Framework orders migrations by this Id, so its numeric prefix places this
            // step after isPublicToReferral and before any Id with a larger prefix.
            get { return "201401302144300_RestrictedSpecialist"; }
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
            AddColumn("dbo.User", "RestrictedSpecialist", c => c.Boolean(defaultValue: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.User", "RestrictedSpecialist");
        }
    }
}

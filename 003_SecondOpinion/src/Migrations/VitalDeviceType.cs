/*
 * An Entity Framework 6 migration that adds a required string column Type to the vitaldevice table
 * and drops it on rollback. Its metadata members identify it to the framework and load its target
 * model from resources.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class VitalDeviceType : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(VitalDeviceType));

        public override void Up()
        {
            AddColumn("dbo.vitaldevice", "Type", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            // Dropping the column discards any values stored in it.
            DropColumn("dbo.vitaldevice", "Type");
        }

        string IMigrationMetadata.Id
        {
            get { return "202409242041559_VitalDeviceType"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}

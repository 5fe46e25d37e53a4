/*
 * Adds a Color string column to glucosevitals, defaulting to "White" for rows inserted without a
 * value, and drops it on downgrade.
 */
namespace MiteRen.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class glucose_color : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(glucose_color));

        string IMigrationMetadata.Id
        {
            get { return "201703141857425_glucose_color"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            // Returns the model snapshot saved under "Target" in this class's resources, which
            // Entity Framework compares against the current model.
            get { return Resources.GetString("Target"); }
        }

        public override void Up()
        {
            AddColumn("glucosevitals", "Color", c => c.String(defaultValue: "White"));
        }
        
        public override void Down()
        {
            DropColumn("glucosevitals", "Color");
        }
    }
}

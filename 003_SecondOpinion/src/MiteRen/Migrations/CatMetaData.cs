/*
 * Adds a string MetaData column, defaulting to an empty string, to the Category table on upgrade
 * and drops it on downgrade; Entity Framework reads Id, Source and Target to order this step and
 * compare models.
 */
namespace MiteRen.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class CatMetaData : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CatMetaData));

        public override void Up()
        {
            AddColumn("Category", "MetaData", c => c.String(defaultValue: ""));
        }
        
        public override void Down()
        {
            DropColumn("Category", "MetaData");
        }

        string IMigrationMetadata.Id
        {
            get { return "201504221848146_CatMetaData"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            // Returns the model snapshot stored under the "Target" key in this class's embedded
            // resources.
            get { return Resources.GetString("Target"); }
        }
    }
}

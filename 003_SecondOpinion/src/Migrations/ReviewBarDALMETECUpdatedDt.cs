/*
 * Adds a required UpdatedDt date-time column to the reviewbaruclaanoscopy table on Up and drops it
 * on Down; the remaining members identify the step to Entity Framework.
 */
namespace SecondOpinion.Migrations
{
    using MySql.Data.Entity;
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class ReviewBarDALMETECUpdatedDt : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ReviewBarDALMETECUpdatedDt));

        string IMigrationMetadata.Id
        {
            get { return "201510151739068_ReviewBarDALMETECUpdatedDt"; }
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
            // nullable: false makes the column NOT NULL, and no default value is passed to this
            // call.
            AddColumn("reviewbaruclaanoscopy", "UpdatedDt", c => c.DateTime(nullable: false));
        }
        
        public override void Down()
        {
            // Rolling back discards the stored times.
            DropColumn("reviewbaruclaanoscopy", "UpdatedDt");
        }
    }
}

/*
 * Entity Framework migration that adds a required string Age column to dbo.nbsaneform and drops it
 * on rollback.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class SANEForm : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SANEForm));

        public override void Up()
        {
            AddColumn("dbo.nbsaneform", "Age", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.nbsaneform", "Age");
        }

        /// <summary>
        /// The timestamped ID places this migration in the ordered migration history.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "202305111947557_SANEForm"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        /// <summary>
        /// Returns the model snapshot after this migration, read from the Target entry of the
        /// type's embedded resources.
        /// </summary>
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}

/*
 * Entity Framework migration adding a required UseFrench flag to the patient table; Down drops it.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class useFrench : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(useFrench));

        string IMigrationMetadata.Id
        {
            get { return "202102041930037_useFrench"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            // Target is the model snapshot stored in this class's resources, read by EF when
            // diffing later changes.
            get { return Resources.GetString("Target"); }
        }

        public override void Up()
        {
            // The false default lets existing patient rows get a value, since the column cannot be
            // null.
            AddColumn("dbo.patient", "UseFrench", c => c.Boolean(nullable: false, defaultValue: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.patient", "UseFrench");
        }
    }
}

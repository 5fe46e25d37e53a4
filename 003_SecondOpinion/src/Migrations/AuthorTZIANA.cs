/*
 * Adds a non-Unicode string column AuthorTZIANA to dbo.scheduleappointment and removes it on
 * rollback, as an Entity Framework code-first migration whose metadata is supplied through
 * explicit interface properties.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class AuthorTZIANA : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Loads the companion resource file, whose Target entry holds the model snapshot after
        /// this migration.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(AuthorTZIANA));
        
        string IMigrationMetadata.Id
        {
            get { return "202603051857290_AuthorTZIANA"; }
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
            AddColumn("dbo.scheduleappointment", "AuthorTZIANA", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            // Rolling back discards any values stored in the column.
            DropColumn("dbo.scheduleappointment", "AuthorTZIANA");
        }
    }
}

/*
 * Registers a migration with no schema change, since Up and Down are both empty. Applying it only
 * records its Id and the Target model snapshot, so EF then treats the current model as matched.
 */
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
 
namespace SecondOpinion.Migrations
{
    public sealed class FixedTemplateUser : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(FixedTemplateUser));

        string IMigrationMetadata.Id
        {
            get { return "201407162025446_FixedTemplateUser"; }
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
        }
        
        public override void Down()
        {
        }
    }
}

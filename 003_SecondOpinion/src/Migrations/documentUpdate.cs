/*
 * Migration that adds a ShouldHide flag to the document table and drops it again in Down.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class documentUpdate : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(documentUpdate));
        
        string IMigrationMetadata.Id
        {
            // The leading digits of this Id decide where the migration falls in the applied
            // sequence.
            get { return "202212191947571_documentUpdate"; }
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
            // The boolean is non-nullable, so every document row must hold true or false; Down
            // removes the column along with any values stored in it.
            AddColumn("dbo.document", "ShouldHide", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.document", "ShouldHide");
        }
    }
}

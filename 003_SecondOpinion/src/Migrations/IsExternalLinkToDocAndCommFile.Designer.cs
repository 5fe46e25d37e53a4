namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class IsExternalLinkToDocAndCommFile : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(IsExternalLinkToDocAndCommFile));
        
        string IMigrationMetadata.Id
        {
            get { return "202203032246312_IsExternalLinkToDocAndCommFile"; }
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

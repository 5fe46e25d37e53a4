namespace DalneTra.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class BaseQAFixes : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(BaseQAFixes));
        
        string IMigrationMetadata.Id
        {
            get { return "201904260041208_BaseQAFixes"; }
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

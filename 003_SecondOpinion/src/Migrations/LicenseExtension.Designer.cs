namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class LicenseExtension : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(LicenseExtension));
        
        string IMigrationMetadata.Id
        {
            get { return "202209012044211_LicenseExtension"; }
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

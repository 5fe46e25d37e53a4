namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class SOPSiteCodeAsset : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SOPSiteCodeAsset));
        
        string IMigrationMetadata.Id
        {
            get { return "202403252237238_SOPSiteCodeAsset"; }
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

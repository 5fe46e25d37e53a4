namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class SOPSiteCodeAssetUnknown : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SOPSiteCodeAssetUnknown));
        
        string IMigrationMetadata.Id
        {
            get { return "202407081855537_SOPSiteCodeAssetUnknown"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class RemClientDeviceSecret : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(RemClientDeviceSecret));
        
        string IMigrationMetadata.Id
        {
            get { return "201402031826146_RemClientDeviceSecret"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class VitalDevicesToDB : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(VitalDevicesToDB));
        
        string IMigrationMetadata.Id
        {
            get { return "201705222312439_VitalDevicesToDB"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class ModelToVitalDevices : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ModelToVitalDevices));
        
        string IMigrationMetadata.Id
        {
            get { return "201705230003119_ModelToVitalDevices"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class SleepLabToMetric : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SleepLabToMetric));
        
        string IMigrationMetadata.Id
        {
            get { return "202202042101132_SleepLabToMetric"; }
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

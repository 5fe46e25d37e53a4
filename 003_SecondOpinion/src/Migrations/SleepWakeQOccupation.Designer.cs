namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class SleepWakeQOccupation : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SleepWakeQOccupation));
        
        string IMigrationMetadata.Id
        {
            get { return "202203222128285_SleepWakeQOccupation"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class sleepRecordHalfHours : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(sleepRecordHalfHours));
        
        string IMigrationMetadata.Id
        {
            get { return "202107202007485_sleepRecordHalfHours"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class sleepRecordCharFix : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(sleepRecordCharFix));
        
        string IMigrationMetadata.Id
        {
            get { return "202107122305350_sleepRecordCharFix"; }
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

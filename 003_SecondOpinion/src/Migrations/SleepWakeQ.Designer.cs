namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class SleepWakeQ : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SleepWakeQ));
        
        string IMigrationMetadata.Id
        {
            get { return "202107222151150_SleepWakeQ"; }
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

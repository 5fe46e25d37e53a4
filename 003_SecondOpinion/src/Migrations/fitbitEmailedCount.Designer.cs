namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class fitbitEmailedCount : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(fitbitEmailedCount));
        
        string IMigrationMetadata.Id
        {
            get { return "202110132218438_fitbitEmailedCount"; }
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

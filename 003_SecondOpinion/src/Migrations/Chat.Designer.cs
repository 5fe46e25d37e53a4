namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class Chat : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Chat));
        
        string IMigrationMetadata.Id
        {
            get { return "202607082143277_Chat"; }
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

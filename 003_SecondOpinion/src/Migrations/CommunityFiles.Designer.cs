namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class CommunityFiles : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CommunityFiles));
        
        string IMigrationMetadata.Id
        {
            get { return "201708291826491_CommunityFiles"; }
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

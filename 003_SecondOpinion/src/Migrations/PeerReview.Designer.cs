namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class PeerReview : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PeerReview));
        
        string IMigrationMetadata.Id
        {
            get { return "201901072041359_PeerReview"; }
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

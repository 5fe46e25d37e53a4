namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class PeerReview1 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PeerReview1));
        
        string IMigrationMetadata.Id
        {
            get { return "202608252055587_PeerReview1"; }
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

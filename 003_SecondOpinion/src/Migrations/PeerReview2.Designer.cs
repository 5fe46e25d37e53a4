namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class PeerReview2 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PeerReview2));
        
        string IMigrationMetadata.Id
        {
            get { return "202608282258597_PeerReview2"; }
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

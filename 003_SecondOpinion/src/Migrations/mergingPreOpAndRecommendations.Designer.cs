namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    public sealed partial class mergingPreOpAndRecommendations : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(mergingPreOpAndRecommendations));

        string IMigrationMetadata.Id
        {
            get { return "202206272202361_mergingPreOpAndRecommendations"; }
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

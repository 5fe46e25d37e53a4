using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace SecondOpinion.Migrations
{
    public sealed partial class PostIDToReferral : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PostIDToReferral));

        string IMigrationMetadata.Id
        {
            get { return "201803062102584_PostIDToReferral"; }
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

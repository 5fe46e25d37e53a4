using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace SecondOpinion.Migrations
{
    public sealed partial class removedSched2 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(removedSched2));

        string IMigrationMetadata.Id
        {
            get { return "201804161905070_removedSched2"; }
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

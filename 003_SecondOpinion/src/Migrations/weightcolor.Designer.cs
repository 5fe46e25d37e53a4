using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace SecondOpinion.Migrations
{
    public sealed partial class weightcolor : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(weightcolor));

        string IMigrationMetadata.Id
        {
            get { return "201703142133325_weightcolor"; }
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

using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace SecondOpinion.Migrations
{
    public sealed partial class removedDtToVitalDevices : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(removedDtToVitalDevices));

        string IMigrationMetadata.Id
        {
            get { return "201705232038517_removedDtToVitalDevices"; }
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

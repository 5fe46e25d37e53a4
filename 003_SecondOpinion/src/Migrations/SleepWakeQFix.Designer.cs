namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    public sealed partial class SleepWakeQFix : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SleepWakeQFix));

        string IMigrationMetadata.Id
        {
            get { return "202107292242000_SleepWakeQFix"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    public sealed partial class groupsToSched : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(groupsToSched));

        string IMigrationMetadata.Id
        {
            get { return "202004082211015_groupsToSched"; }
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

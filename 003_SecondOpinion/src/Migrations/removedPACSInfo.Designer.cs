namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    public sealed partial class removedPACSInfo : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(removedPACSInfo));

        string IMigrationMetadata.Id
        {
            get { return "201311122323355_removedPACSInfo"; }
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

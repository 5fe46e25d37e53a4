namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    public sealed partial class ContainerNameToCommFiles : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ContainerNameToCommFiles));

        string IMigrationMetadata.Id
        {
            get { return "202306232105067_ContainerNameToCommFiles"; }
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

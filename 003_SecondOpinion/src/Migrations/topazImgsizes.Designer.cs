namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    public sealed partial class topazImgsizes : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(topazImgsizes));

        string IMigrationMetadata.Id
        {
            get { return "201810022138561_topazImgsizes"; }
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

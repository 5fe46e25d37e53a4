namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    public sealed partial class rbDALMETECMore : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(rbDALMETECMore));

        string IMigrationMetadata.Id
        {
            get { return "201511302104195_rbDALMETECMore"; }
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

namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30610")]
    public sealed partial class RestAPI : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(RestAPI));

        string IMigrationMetadata.Id
        {
            get { return "201402010101299_RestAPI"; }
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

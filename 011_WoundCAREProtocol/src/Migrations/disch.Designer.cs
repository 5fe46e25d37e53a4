namespace WoundCAREProtocol.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    public sealed partial class disch : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(disch));

        string IMigrationMetadata.Id
        {
            get { return "201907052136208_disch"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    public sealed partial class contactstosopsitecodeasset : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(contactstosopsitecodeasset));

        string IMigrationMetadata.Id
        {
            get { return "202406202237038_contactstosopsitecodeasset"; }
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

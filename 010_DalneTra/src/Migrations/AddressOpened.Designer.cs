namespace DalneTra.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class AddressOpened : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddressOpened));
        
        string IMigrationMetadata.Id
        {
            get { return "201812041608566_AddressOpened"; }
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

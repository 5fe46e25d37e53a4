namespace DalneTra.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class Various : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Various));
        
        string IMigrationMetadata.Id
        {
            get { return "201811291931204_Various"; }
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

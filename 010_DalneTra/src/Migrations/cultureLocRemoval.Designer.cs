namespace DalneTra.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class cultureLocRemoval : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(cultureLocRemoval));
        
        string IMigrationMetadata.Id
        {
            get { return "201812101846003_cultureLocRemoval"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class PPlugins : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PPlugins));
        
        string IMigrationMetadata.Id
        {
            get { return "201410080021437_PPlugins"; }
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

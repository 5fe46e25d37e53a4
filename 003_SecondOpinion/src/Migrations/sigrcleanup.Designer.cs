namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class sigrcleanup : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(sigrcleanup));
        
        string IMigrationMetadata.Id
        {
            get { return "201504081934352_sigrcleanup"; }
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

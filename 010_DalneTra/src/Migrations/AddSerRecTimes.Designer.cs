namespace DalneTra.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class AddSerRecTimes : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddSerRecTimes));
        
        string IMigrationMetadata.Id
        {
            get { return "201910281609412_AddSerRecTimes"; }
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

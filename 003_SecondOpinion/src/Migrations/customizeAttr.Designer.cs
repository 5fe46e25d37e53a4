namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class customizeAttr : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(customizeAttr));
        
        string IMigrationMetadata.Id
        {
            get { return "201812112021485_customizeAttr"; }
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

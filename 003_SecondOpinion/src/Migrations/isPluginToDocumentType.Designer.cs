namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class isPluginToDocumentType : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(isPluginToDocumentType));
        
        string IMigrationMetadata.Id
        {
            get { return "201405071856045_isPluginToDocumentType"; }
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

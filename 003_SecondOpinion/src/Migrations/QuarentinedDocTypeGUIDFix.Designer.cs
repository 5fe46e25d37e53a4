namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class QuarentinedDocTypeGUIDFix : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(QuarentinedDocTypeGUIDFix));
        
        string IMigrationMetadata.Id
        {
            get { return "201808212227582_QuarentinedDocTypeGUIDFix"; }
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

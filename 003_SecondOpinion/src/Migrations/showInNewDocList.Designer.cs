namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class showInNewDocList : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(showInNewDocList));
        
        string IMigrationMetadata.Id
        {
            get { return "201902222039570_showInNewDocList"; }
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

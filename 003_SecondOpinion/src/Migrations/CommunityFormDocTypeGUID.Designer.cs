namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class CommunityFormDocTypeGUID : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CommunityFormDocTypeGUID));
        
        string IMigrationMetadata.Id
        {
            get { return "202106182220380_CommunityFormDocTypeGUID"; }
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

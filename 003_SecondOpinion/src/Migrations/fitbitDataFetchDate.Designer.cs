namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class fitbitDataFetchDate : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(fitbitDataFetchDate));
        
        string IMigrationMetadata.Id
        {
            get { return "202110212358477_fitbitDataFetchDate"; }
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

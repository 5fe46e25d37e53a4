namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class PreOpQSummaryDate : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PreOpQSummaryDate));
        
        string IMigrationMetadata.Id
        {
            get { return "202206250203087_PreOpQSummaryDate"; }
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

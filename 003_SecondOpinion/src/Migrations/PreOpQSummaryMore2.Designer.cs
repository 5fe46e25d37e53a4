namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class PreOpQSummaryMore2 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PreOpQSummaryMore2));
        
        string IMigrationMetadata.Id
        {
            get { return "202206250147062_PreOpQSummaryMore2"; }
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

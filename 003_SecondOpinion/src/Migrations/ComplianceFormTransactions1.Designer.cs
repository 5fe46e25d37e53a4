namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class ComplianceFormTransactions1 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ComplianceFormTransactions1));
        
        string IMigrationMetadata.Id
        {
            get { return "202401091830453_ComplianceFormTransactions1"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class ComplianceFormTransactions2 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ComplianceFormTransactions2));
        
        string IMigrationMetadata.Id
        {
            get { return "202401091845525_ComplianceFormTransactions2"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class ComplianceOfficer : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ComplianceOfficer));
        
        string IMigrationMetadata.Id
        {
            get { return "202401112232382_ComplianceOfficer"; }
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

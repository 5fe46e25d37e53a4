namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class PatientRiskLevel : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PatientRiskLevel));
        
        string IMigrationMetadata.Id
        {
            get { return "202112170038047_PatientRiskLevel"; }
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

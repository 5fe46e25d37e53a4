namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class PatientToAudit : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PatientToAudit));
        
        string IMigrationMetadata.Id
        {
            get { return "201501122030482_PatientToAudit"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class ComplianceFormLastNotificationSent : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ComplianceFormLastNotificationSent));
        
        string IMigrationMetadata.Id
        {
            get { return "202401152124350_ComplianceFormLastNotificationSent"; }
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

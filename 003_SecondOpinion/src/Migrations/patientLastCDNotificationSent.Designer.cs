namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class patientLastCDNotificationSent : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(patientLastCDNotificationSent));
        
        string IMigrationMetadata.Id
        {
            get { return "202102042114415_patientLastCDNotificationSent"; }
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

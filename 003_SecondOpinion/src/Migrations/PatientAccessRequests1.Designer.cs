namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class PatientAccessRequests1 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PatientAccessRequests1));
        string IMigrationMetadata.Id
        {
            get { return "202401102150491_PatientAccessRequests1"; }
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

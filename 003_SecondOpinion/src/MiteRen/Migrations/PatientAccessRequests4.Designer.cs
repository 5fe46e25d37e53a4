namespace MiteRen.Migrations {
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class PatientAccessRequests4 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PatientAccessRequests4));
        
        string IMigrationMetadata.Id
        {
            get { return "202401111912440_PatientAccessRequests4"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class PatientAccessRequests : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PatientAccessRequests));
        
        string IMigrationMetadata.Id
        {
            get { return "202401102112096_PatientAccessRequests"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class PatientAccessRequests3 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PatientAccessRequests3));
        
        string IMigrationMetadata.Id
        {
            get { return "202401111900543_PatientAccessRequests3"; }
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

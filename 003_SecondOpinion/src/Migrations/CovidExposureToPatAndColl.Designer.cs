namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class CovidExposureToPatAndColl : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CovidExposureToPatAndColl));
        
        string IMigrationMetadata.Id
        {
            get { return "202112160052432_CovidExposureToPatAndColl"; }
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

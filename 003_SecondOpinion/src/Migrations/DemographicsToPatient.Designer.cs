namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class DemographicsToPatient : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(DemographicsToPatient));
        
        string IMigrationMetadata.Id
        {
            get { return "201403201958498_DemographicsToPatient"; }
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

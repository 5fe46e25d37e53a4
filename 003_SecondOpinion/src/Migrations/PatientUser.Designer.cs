namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class PatientUser : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PatientUser));
        
        string IMigrationMetadata.Id
        {
            get { return "201403062145322_PatientUser"; }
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

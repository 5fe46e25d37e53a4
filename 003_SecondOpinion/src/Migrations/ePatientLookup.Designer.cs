namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class ePatientLookup : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ePatientLookup));
        
        string IMigrationMetadata.Id
        {
            get { return "201406041944072_ePatientLookup"; }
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

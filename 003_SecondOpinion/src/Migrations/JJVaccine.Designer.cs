namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class JJVaccine : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(JJVaccine));
        
        string IMigrationMetadata.Id
        {
            get { return "202201051906186_JJVaccine"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class CovidDaily : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CovidDaily));
        
        string IMigrationMetadata.Id
        {
            get { return "202012040025548_CovidDaily"; }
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

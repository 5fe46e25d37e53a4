namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class CovExpData : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CovExpData));
        
        string IMigrationMetadata.Id
        {
            get { return "202112161755262_CovExpData"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class Affiliate : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Affiliate));
        
        string IMigrationMetadata.Id
        {
            get { return "201409111809347_Affiliate"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class preopMinorFix : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(preopMinorFix));
        
        string IMigrationMetadata.Id
        {
            get { return "202206281653524_preopMinorFix"; }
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

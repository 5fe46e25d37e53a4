namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class eAG : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(eAG));
        
        string IMigrationMetadata.Id
        {
            get { return "201703102223105_eAG"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class MAID : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(MAID));
        
        string IMigrationMetadata.Id
        {
            get { return "202303312026142_MAID"; }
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

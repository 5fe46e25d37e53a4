namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class BRISATRA : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(BRISATRA));
        
        string IMigrationMetadata.Id
        {
            get { return "201404150130230_BRISATRA"; }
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

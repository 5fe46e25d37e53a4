namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class MAIDU : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(MAIDU));
        
        string IMigrationMetadata.Id
        {
            get { return "202210262113286_MAIDU"; }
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

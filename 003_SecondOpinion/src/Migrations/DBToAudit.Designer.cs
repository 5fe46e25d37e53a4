namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class DBToAudit : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(DBToAudit));
        
        string IMigrationMetadata.Id
        {
            get { return "201501132052360_DBToAudit"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class PluginNameToAudit : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PluginNameToAudit));
        
        string IMigrationMetadata.Id
        {
            get { return "201501131831025_PluginNameToAudit"; }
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

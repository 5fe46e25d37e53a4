namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed partial class PluginIDToAudit : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PluginIDToAudit));
        
        string IMigrationMetadata.Id
        {
            get { return "201501132016283_PluginIDToAudit"; }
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

namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed partial class BetterAudit : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(BetterAudit));
        
        string IMigrationMetadata.Id
        {
            get { return "201501140031384_BetterAudit"; }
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

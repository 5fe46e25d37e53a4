namespace MiteRen.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "5.0.0")]
    public sealed partial class CovExpCollData : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CovExpCollData));
        
        string IMigrationMetadata.Id
        {
            get { return "202112161930299_CovExpCollData"; }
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

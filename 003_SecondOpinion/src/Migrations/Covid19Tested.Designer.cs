namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class Covid19Tested : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Covid19Tested));
        
        string IMigrationMetadata.Id
        {
            get { return "202003171650234_Covid19Tested"; }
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

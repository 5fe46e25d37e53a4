namespace DalneTra.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class CapturedImagesQA : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CapturedImagesQA));
        
        string IMigrationMetadata.Id
        {
            get { return "202105041810281_CapturedImagesQA"; }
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

namespace MiteRen.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class preOpNoCopyHeader : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(preOpNoCopyHeader));
        
        string IMigrationMetadata.Id
        {
            get { return "202206280036562_preOpNoCopyHeader"; }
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

namespace DalneTra.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.0.1-30225")]
    public sealed partial class urineAST : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(urineAST));
        
        string IMigrationMetadata.Id
        {
            get { return "201812101828005_urineAST"; }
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

namespace MiteRen.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.5.1")]
    public sealed partial class NBSANEForm4 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(NBSANEForm4));
        
        string IMigrationMetadata.Id
        {
            get { return "202603042010360_NBSANEForm4"; }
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

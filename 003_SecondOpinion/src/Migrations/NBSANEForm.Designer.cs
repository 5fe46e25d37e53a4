namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "5.0.0.0")]
    public sealed partial class NBSANEForm : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(NBSANEForm));
        
        string IMigrationMetadata.Id
        {
            get { return "202305092108419_NBSANEForm"; }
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

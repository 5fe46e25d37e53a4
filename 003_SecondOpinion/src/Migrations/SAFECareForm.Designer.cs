namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.5.1")]
    public sealed partial class SAFECareForm : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SAFECareForm));
        
        string IMigrationMetadata.Id
        {
            get { return "202503182036373_SAFECareForm"; }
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

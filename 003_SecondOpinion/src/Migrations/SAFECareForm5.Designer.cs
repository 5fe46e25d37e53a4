namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class SAFECareForm5 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SAFECareForm5));
        
        string IMigrationMetadata.Id
        {
            get { return "202504011817309_SAFECareForm5"; }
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

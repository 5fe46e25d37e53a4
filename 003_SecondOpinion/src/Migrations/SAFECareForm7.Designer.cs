namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Data.Entity.Migrations.Model;
    using System.Data.Entity.Migrations.Utilities;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.0.1-20522-17080")]
    public sealed partial class SAFECareForm7 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SAFECareForm7));
        
        string IMigrationMetadata.Id
        {
            get { return "202504012120508_SAFECareForm7"; }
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

namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0")]
    public sealed partial class BralatraRelease : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(BralatraRelease));
        
        string IMigrationMetadata.Id
        {
            get { return "202203242142599_BralatraRelease"; }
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

namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class BralatraReleaseRequest : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(BralatraReleaseRequest));
        
        string IMigrationMetadata.Id
        {
            get { return "202203232241410_BralatraReleaseRequest"; }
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

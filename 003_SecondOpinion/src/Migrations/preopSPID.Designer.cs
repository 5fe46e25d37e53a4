namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.2.0")]
    public sealed partial class preopSPID : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(preopSPID));
        
        string IMigrationMetadata.Id
        {
            get { return "202206282038159_preopSPID"; }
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

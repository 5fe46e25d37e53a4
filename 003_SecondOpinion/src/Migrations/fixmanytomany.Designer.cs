namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0")]
    public sealed partial class fixmanytomany : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(fixmanytomany));
        
        string IMigrationMetadata.Id
        {
            get { return "201506302316118_fixmanytomany"; }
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

namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.2.0")]
    public sealed partial class sectionIndex : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(sectionIndex));
        
        string IMigrationMetadata.Id
        {
            get { return "202205031656112_sectionIndex"; }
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

namespace DalneTra.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0")]
    public sealed partial class examDate : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(examDate));
        
        string IMigrationMetadata.Id
        {
            get { return "201903182016487_examDate"; }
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

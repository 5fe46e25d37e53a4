namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "5.0.0")]
    public sealed partial class ZoomAPIInfo : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ZoomAPIInfo));
        
        string IMigrationMetadata.Id
        {
            get { return "201309262206595_ZoomAPIInfo"; }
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

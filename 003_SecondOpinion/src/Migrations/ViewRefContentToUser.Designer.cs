namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed partial class ViewRefContentToUser : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ViewRefContentToUser));
        
        string IMigrationMetadata.Id
        {
            get { return "201409122042529_ViewRefContentToUser"; }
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

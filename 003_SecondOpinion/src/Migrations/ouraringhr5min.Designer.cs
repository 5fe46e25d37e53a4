namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0")]
    public sealed partial class ouraringhr5min : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ouraringhr5min));
        
        string IMigrationMetadata.Id
        {
            get { return "202110261823294_ouraringhr5min"; }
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

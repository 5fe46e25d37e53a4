namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30610")]
    public sealed partial class CoordinatorToUser : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CoordinatorToUser));
        
        string IMigrationMetadata.Id
        {
            get { return "201406231646539_CoordinatorToUser"; }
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

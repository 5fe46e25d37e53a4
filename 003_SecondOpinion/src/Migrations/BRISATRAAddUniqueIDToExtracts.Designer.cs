namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "5.0.0-20120503-390i")]
    public sealed partial class BRISATRAAddUniqueIDToExtracts : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(BRISATRAAddUniqueIDToExtracts));
        
        string IMigrationMetadata.Id
        {
            get { return "201207241910568_BRISATRA-AddUniqueIDToExtracts"; }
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

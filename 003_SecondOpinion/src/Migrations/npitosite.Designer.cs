namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.2")]
    public sealed partial class npitosite : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(npitosite));
        
        string IMigrationMetadata.Id
        {
            get { return "201705182246562_npitosite"; }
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

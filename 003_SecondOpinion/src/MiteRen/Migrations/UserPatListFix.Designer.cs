namespace MiteRen.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.3.0")]
    public sealed partial class UserPatListFix : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(UserPatListFix));
        
        string IMigrationMetadata.Id
        {
            get { return "202009221901420_UserPatListFix"; }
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

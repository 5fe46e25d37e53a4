namespace MiteRen.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.3.0")]
    public sealed partial class OuraringPatientEmailCount : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(OuraringPatientEmailCount));
        
        string IMigrationMetadata.Id
        {
            get { return "202110251821051_OuraringPatientEmailCount"; }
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

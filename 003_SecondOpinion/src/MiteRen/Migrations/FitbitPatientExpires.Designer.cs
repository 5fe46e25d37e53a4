namespace MiteRen.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.3.0")]
    public sealed partial class FitbitPatientExpires : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(FitbitPatientExpires));
        
        string IMigrationMetadata.Id
        {
            get { return "202108092208383_FitbitPatientExpires"; }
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

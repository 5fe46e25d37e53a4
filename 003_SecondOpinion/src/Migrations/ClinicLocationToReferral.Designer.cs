namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30610")]
    public sealed partial class ClinicLocationToReferral : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ClinicLocationToReferral));
        
        string IMigrationMetadata.Id
        {
            get { return "201405282132182_ClinicLocationToReferral"; }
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

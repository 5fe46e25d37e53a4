namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.2.0")]
    public sealed partial class CovidExposureDailyHadPCRTestToday : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CovidExposureDailyHadPCRTestToday));
        
        string IMigrationMetadata.Id
        {
            get { return "202201261817484_CovidExposureDailyHadPCRTestToday"; }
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

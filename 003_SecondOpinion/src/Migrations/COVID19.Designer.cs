namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class COVID19 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(COVID19));
        
        string IMigrationMetadata.Id
        {
            get { return "202003162259168_COVID19"; }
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

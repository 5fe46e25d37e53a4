namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class SOPLog1 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SOPLog1));
        
        string IMigrationMetadata.Id
        {
            get { return "202405242001117_SOPLog1"; }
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

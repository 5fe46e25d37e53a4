namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class MAIDIntToBool : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(MAIDIntToBool));
        
        string IMigrationMetadata.Id
        {
            get { return "202209262012331_MAIDIntToBool"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class VitalConversions : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(VitalConversions));
        
        string IMigrationMetadata.Id
        {
            get { return "201603252253368_VitalConversions"; }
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

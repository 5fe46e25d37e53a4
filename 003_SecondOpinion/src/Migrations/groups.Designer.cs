namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class groups : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(groups));
        
        string IMigrationMetadata.Id
        {
            get { return "202004072216435_groups"; }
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

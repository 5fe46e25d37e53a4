namespace DalneTra.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class FixSerologyClerifyDates : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(FixSerologyClerifyDates));
        
        string IMigrationMetadata.Id
        {
            get { return "202110221737590_FixSerologyClerifyDates"; }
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

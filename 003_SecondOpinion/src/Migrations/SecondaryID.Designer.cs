namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class SecondaryID : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SecondaryID));
        
        string IMigrationMetadata.Id
        {
            get { return "201403112103173_SecondaryID"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class sitetosched : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(sitetosched));
        
        string IMigrationMetadata.Id
        {
            get { return "202008171837020_sitetosched"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class moreConsent : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(moreConsent));
        
        string IMigrationMetadata.Id
        {
            get { return "201810021932553_moreConsent"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class VitalsHasMore : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(VitalsHasMore));
        
        string IMigrationMetadata.Id
        {
            get { return "201509112326202_VitalsHasMore"; }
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

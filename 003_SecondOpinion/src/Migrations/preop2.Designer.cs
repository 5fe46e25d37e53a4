namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class preop2 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(preop2));
        
        string IMigrationMetadata.Id
        {
            get { return "202212092324093_preop2"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class coviddailyfollowuprange : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(coviddailyfollowuprange));
        
        string IMigrationMetadata.Id
        {
            get { return "202102012340459_coviddailyfollowuprange"; }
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

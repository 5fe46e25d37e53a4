namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class securitygroup : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(securitygroup));
        
        string IMigrationMetadata.Id
        {
            get { return "202103181713026_securitygroup"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class DomainToPhone : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(DomainToPhone));
        
        string IMigrationMetadata.Id
        {
            get { return "201412032313329_DomainToPhone"; }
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

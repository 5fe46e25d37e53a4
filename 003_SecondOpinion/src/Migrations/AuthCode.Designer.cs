namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class AuthCode : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AuthCode));
        
        string IMigrationMetadata.Id
        {
            get { return "202401162226131_AuthCode"; }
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

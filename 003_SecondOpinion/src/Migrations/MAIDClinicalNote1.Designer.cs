namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class MAIDClinicalNote1 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(MAIDClinicalNote1));
        
        string IMigrationMetadata.Id
        {
            get { return "202511142334129_MAIDClinicalNote1"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class preop : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(preop));
        
        string IMigrationMetadata.Id
        {
            get { return "202212092116454_preop"; }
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

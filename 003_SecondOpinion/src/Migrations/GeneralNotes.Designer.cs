namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class GeneralNotes : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(GeneralNotes));
        
        string IMigrationMetadata.Id
        {
            get { return "201403191852443_GeneralNotes"; }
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

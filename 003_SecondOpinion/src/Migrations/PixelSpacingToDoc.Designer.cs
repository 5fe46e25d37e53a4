namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class PixelSpacingToDoc : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PixelSpacingToDoc));
        
        string IMigrationMetadata.Id
        {
            get { return "202204061947175_PixelSpacingToDoc"; }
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

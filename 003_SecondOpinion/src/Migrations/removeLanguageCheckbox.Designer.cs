namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class removeLanguageCheckbox : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(removeLanguageCheckbox));
        
        string IMigrationMetadata.Id
        {
            get { return "202105041941432_removeLanguageCheckbox"; }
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

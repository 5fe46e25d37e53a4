namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class DocTypeSmallIcon : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(DocTypeSmallIcon));
        
        string IMigrationMetadata.Id
        {
            get { return "201901281909017_DocTypeSmallIcon"; }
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

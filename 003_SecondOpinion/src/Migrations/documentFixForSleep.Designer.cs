namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class documentFixForSleep : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(documentFixForSleep));
        
        string IMigrationMetadata.Id
        {
            get { return "202106151745569_documentFixForSleep"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class bilingualspeechquestionnaire2 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(bilingualspeechquestionnaire2));
        
        string IMigrationMetadata.Id
        {
            get { return "202602162031157_bilingualspeechquestionnaire2"; }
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

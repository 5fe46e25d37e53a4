namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class Vitals : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Vitals));
        
        string IMigrationMetadata.Id
        {
            get { return "201401030109450_Vitals"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class guardianinpatient : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(guardianinpatient));
        
        string IMigrationMetadata.Id
        {
            get { return "201809121756474_guardianinpatient"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class CommFileMyOwner : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CommFileMyOwner));
        
        string IMigrationMetadata.Id
        {
            get { return "202306132134157_CommFileMyOwner"; }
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

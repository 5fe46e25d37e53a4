namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class VitalRange : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(VitalRange));
        
        string IMigrationMetadata.Id
        {
            get { return "201506152231517_VitalRange"; }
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

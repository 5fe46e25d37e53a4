namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class BRISATRA2 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(BRISATRA2));
        
        string IMigrationMetadata.Id
        {
            get { return "202212152311053_BRISATRA2"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class QAAttr : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(QAAttr));
        
        string IMigrationMetadata.Id
        {
            get { return "201904251550059_QAAttr"; }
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

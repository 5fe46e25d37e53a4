using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace SecondOpinion.Migrations
{
    public sealed partial class preop4 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(preop4));
        
        string IMigrationMetadata.Id
        {
            get { return "202212202204426_preop4"; }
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

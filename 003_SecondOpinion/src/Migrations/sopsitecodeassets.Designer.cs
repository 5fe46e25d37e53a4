using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace SecondOpinion.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed partial class sopsitecodeassets : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(sopsitecodeassets));
        
        string IMigrationMetadata.Id
        {
            get { return "202505011903039_sopsitecodeassets"; }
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

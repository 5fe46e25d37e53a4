using System.CodeDom.Compiler;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Builders;
using System.Data.Entity.Migrations.Infrastructure;
using System.Data.Entity.Migrations.Model;
using System.Resources;

namespace SecondOpinion.Migrations
{
    public sealed partial class SAFECareForm3 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SAFECareForm3));
        
        string IMigrationMetadata.Id
        {
            get { return "202503271841586_SAFECareForm3"; }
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

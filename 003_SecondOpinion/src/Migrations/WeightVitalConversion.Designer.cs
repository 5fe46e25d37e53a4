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
    public sealed partial class WeightVitalConversion : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(WeightVitalConversion));
        
        string IMigrationMetadata.Id
        {
            get { return "201603252315380_WeightVitalConversion"; }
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

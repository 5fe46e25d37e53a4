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
    public sealed partial class SessionToAudit : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SessionToAudit));
        
        string IMigrationMetadata.Id
        {
            get { return "201501130009066_SessionToAudit"; }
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

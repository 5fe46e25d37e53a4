using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace SecondOpinion.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class meetingPassword : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(meetingPassword));
        
        string IMigrationMetadata.Id
        {
            get { return "202004152107516_meetingPassword"; }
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

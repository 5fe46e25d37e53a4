namespace MiteRen.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.3.0")]
    public sealed partial class MeetingLink : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(MeetingLink));
        
        string IMigrationMetadata.Id
        {
            get { return "201910291855575_MeetingLink"; }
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

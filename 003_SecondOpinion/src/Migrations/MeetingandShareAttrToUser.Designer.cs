namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Entity;
    using System.Data.Entity.Core.Metadata.Edm;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Data.Entity.ModelConfiguration;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "5.0.0")]
    public sealed partial class MeetingandShareAttrToUser : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(MeetingandShareAttrToUser));

        string IMigrationMetadata.Id
        {
            get { return "201409231925566_MeetingandShareAttrToUser"; }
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

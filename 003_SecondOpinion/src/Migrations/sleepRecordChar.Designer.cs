namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class sleepRecordChar : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(sleepRecordChar));
        
        string IMigrationMetadata.Id
        {
            get { return "202107122044047_sleepRecordChar"; }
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

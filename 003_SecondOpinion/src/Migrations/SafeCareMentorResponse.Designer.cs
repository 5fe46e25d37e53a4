namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.5.1")]
    public sealed partial class SafeCareMentorResponse : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SafeCareMentorResponse));
        
        string IMigrationMetadata.Id
        {
            get { return "202511062228183_SafeCareMentorResponse"; }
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

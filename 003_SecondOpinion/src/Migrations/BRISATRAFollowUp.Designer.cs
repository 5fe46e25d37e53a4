namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.0.2-30610")]
    public sealed partial class BRISATRAFollowUp : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(BRISATRAFollowUp));
        
        string IMigrationMetadata.Id
        {
            get { return "202212222201196_BRISATRAFollowUp"; }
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

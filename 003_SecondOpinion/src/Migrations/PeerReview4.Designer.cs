namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.5.1")]
    public sealed partial class PeerReview4 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PeerReview4));
        
        string IMigrationMetadata.Id
        {
            get { return "202609092224555_PeerReview4"; }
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

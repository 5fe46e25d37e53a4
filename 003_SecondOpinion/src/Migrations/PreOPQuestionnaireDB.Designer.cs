namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "5.0.0-rc2-20504-10366")]
    public sealed partial class PreOPQuestionnaireDB : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PreOPQuestionnaireDB));
        
        string IMigrationMetadata.Id
        {
            get { return "202204191635303_PreOPQuestionnaireDB"; }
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

namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "5.0.0-rc2-20504-10366")]
    public sealed partial class preop3 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(preop3));
        
        string IMigrationMetadata.Id
        {
            get { return "202212092359051_preop3"; }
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

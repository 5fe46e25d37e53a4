namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "5.0.0-rc2-20504-10366")]
    public sealed partial class PreOp_Update6 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PreOp_Update6));
        
        string IMigrationMetadata.Id
        {
            get { return "202210032129126_PreOp_Update6"; }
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

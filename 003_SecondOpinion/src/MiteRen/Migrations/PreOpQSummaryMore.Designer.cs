namespace MiteRen.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class PreOpQSummaryMore : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PreOpQSummaryMore));
        
        string IMigrationMetadata.Id
        {
            get { return "202206250144235_PreOpQSummaryMore"; }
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

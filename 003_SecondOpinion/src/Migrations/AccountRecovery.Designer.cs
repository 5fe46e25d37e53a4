namespace SecondOpinion.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed partial class AccountRecovery : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AccountRecovery));
        
        string IMigrationMetadata.Id
        {
            get { return "201507232352258_AccountRecovery"; }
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

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class SleepWQMoreMods1 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SleepWQMoreMods1));
        
        string IMigrationMetadata.Id
        {
            get { return "202207122358386_SleepWQMoreMods1"; }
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

namespace SecondOpinion.Migrations {
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class consentTitle : IMigrationMetadata {
        private readonly ResourceManager Resources = new ResourceManager(typeof(consentTitle));
        
        string IMigrationMetadata.Id {
            get { return "201810021941454_consentTitle"; }
        }
        
        string IMigrationMetadata.Source {
            get { return null; }
        }
        
        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
    }
}

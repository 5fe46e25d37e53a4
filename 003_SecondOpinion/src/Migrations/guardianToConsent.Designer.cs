namespace SecondOpinion.Migrations {
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class guardianToConsent : IMigrationMetadata {
        private readonly ResourceManager Resources = new ResourceManager(typeof(guardianToConsent));
        
        string IMigrationMetadata.Id {
            get { return "201810021936425_guardianToConsent"; }
        }
        
        string IMigrationMetadata.Source {
            get { return null; }
        }
        
        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
    }
}

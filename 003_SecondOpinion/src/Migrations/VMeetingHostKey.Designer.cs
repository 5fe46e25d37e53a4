namespace SecondOpinion.Migrations {
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class VMeetingHostKey : IMigrationMetadata {
        private readonly ResourceManager Resources = new ResourceManager(typeof(VMeetingHostKey));
        
        string IMigrationMetadata.Id {
            get { return "202004152126038_VMeetingHostKey"; }
        }
        
        string IMigrationMetadata.Source {
            get { return null; }
        }
        
        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
    }
}

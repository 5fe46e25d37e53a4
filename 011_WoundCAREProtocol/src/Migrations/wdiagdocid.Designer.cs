namespace WoundCAREProtocol.Migrations {
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class wdiagdocid : IMigrationMetadata {
        private readonly ResourceManager Resources = new ResourceManager(typeof(wdiagdocid));
        
        string IMigrationMetadata.Id {
            get { return "201907061603160_wdiagdocid"; }
        }
        
        string IMigrationMetadata.Source {
            get { return null; }
        }
        
        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
    }
}

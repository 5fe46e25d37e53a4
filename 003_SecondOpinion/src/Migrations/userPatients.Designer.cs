namespace SecondOpinion.Migrations {
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class userPatients : IMigrationMetadata {
        private readonly ResourceManager Resources = new ResourceManager(typeof(userPatients));
        
        string IMigrationMetadata.Id {
            get { return "201810292008485_userPatients"; }
        }
        
        string IMigrationMetadata.Source {
            get { return null; }
        }
        
        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
    }
}

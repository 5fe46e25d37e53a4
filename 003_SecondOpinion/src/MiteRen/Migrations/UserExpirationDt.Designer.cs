namespace MiteRen.Migrations {
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class UserExpirationDt : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(UserExpirationDt));
        
        string IMigrationMetadata.Id
        {
            get { return "202401021838470_UserExpirationDt"; }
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

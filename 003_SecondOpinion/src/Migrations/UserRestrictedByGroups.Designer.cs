namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class UserRestrictedByGroups : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(UserRestrictedByGroups));
        
        string IMigrationMetadata.Id
        {
            get { return "202103171836210_UserRestrictedByGroups"; }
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

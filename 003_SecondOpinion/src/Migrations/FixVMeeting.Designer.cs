namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class FixVMeeting : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(FixVMeeting));
        
        string IMigrationMetadata.Id
        {
            get { return "201602261901513_FixVMeeting"; }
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

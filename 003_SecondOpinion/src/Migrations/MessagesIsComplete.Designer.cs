namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class MessagesIsComplete : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(MessagesIsComplete));
        
        string IMigrationMetadata.Id
        {
            get { return "202211031858118_MessagesIsComplete"; }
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

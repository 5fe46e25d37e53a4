namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class ViewAccessLogsAttr : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ViewAccessLogsAttr));
        
        string IMigrationMetadata.Id
        {
            get { return "202106291707509_ViewAccessLogsAttr"; }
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

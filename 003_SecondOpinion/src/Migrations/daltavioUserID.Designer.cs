namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class daltavioUserID : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(daltavioUserID));
        
        string IMigrationMetadata.Id
        {
            get { return "202101211825036_daltavioUserID"; }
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

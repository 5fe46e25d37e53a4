namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class SOPLog2 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SOPLog2));
        
        string IMigrationMetadata.Id
        {
            get { return "202505022145272_SOPLog2"; }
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

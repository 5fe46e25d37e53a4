namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class CovExpCollFix : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CovExpCollFix));
        
        string IMigrationMetadata.Id
        {
            get { return "202112162005023_CovExpCollFix"; }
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

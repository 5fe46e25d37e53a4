namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class VMH : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(VMH));
        
        string IMigrationMetadata.Id
        {
            get { return "201910291729458_VMH"; }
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

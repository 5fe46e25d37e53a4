namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class NBSANEForm5 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(NBSANEForm5));
        
        string IMigrationMetadata.Id
        {
            get { return "202603042307078_NBSANEForm5"; }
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

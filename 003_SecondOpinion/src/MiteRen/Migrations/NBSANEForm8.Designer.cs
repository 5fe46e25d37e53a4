namespace MiteRen.Migrations {
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class NBSANEForm8 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(NBSANEForm8));
        
        string IMigrationMetadata.Id
        {
            get { return "202603301831281_NBSANEForm8"; }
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

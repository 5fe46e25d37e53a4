namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class FormGroupToSigR : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(FormGroupToSigR));
        
        string IMigrationMetadata.Id
        {
            get { return "201406272305154_FormGroupToSigR"; }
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

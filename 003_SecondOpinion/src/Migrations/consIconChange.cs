/*
 * Entity Framework migration that only runs raw SQL, setting the large icon of the Consultation
 * document type to consultation-128.png.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class consIconChange : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(consIconChange));
        string IMigrationMetadata.Id
        {
            get { return "201901252216151_consIconChange"; }
        }
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        string IMigrationMetadata.Target
        {
            get
            {
                return Resources.GetString("Target");
            }
        }
        
        public override void Up()
        {
            // Backquoted names and the && operator are MySQL syntax, so this statement targets a
            // MySQL database; document types with other names are not touched.
            Sql("update `documenttype` set `LargeIcon`='consultation-128.png' where `Name`='Consultation' && `documenttypeid`>=0;");
        }
        
        public override void Down()
        {
        }
    }
}

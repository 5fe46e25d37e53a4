/*
 * Entity Framework migration that adds a nullable Site_SiteID column to the upload table, with a
 * foreign key to site.SiteID and an index; Down removes them again.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    public sealed class CommunityFileDBUpdate : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CommunityFileDBUpdate));

        string IMigrationMetadata.Id
        {
            get { return "201708301904349_CommunityFileDBUpdate"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            // The target model snapshot is read from resources embedded for this class.
            get { return Resources.GetString("Target"); }
        }

        #region Public Methods

        public override void Down()
        {
            // Undoes Up in reverse order, so the index and foreign key are dropped before their
            // column.
            DropIndex("upload", new[] { "Site_SiteID" });
            DropForeignKey("upload", "Site_SiteID", "site");
            DropColumn("upload", "Site_SiteID");
        }

        public override void Up()
        {
            // Nullable, so existing upload rows stay valid without a site.
            AddColumn("upload", "Site_SiteID", c => c.Int());
            AddForeignKey("upload", "Site_SiteID", "site", "SiteID", cascadeDelete: false);
            CreateIndex("upload", "Site_SiteID");
        }

        #endregion Public Methods
    }
}

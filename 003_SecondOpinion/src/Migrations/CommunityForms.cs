/*
 * Entity Framework migration that creates the communityform table, with an identity key and an
 * optional link to a site row, and removes the table on Down; the metadata members give the
 * migration runner its Id and stored model snapshot.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class CommunityForms : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(CommunityForms));
        string IMigrationMetadata.Id
        {
            // The runner records this Id in its migration history, so it must not change after the
            // migration is applied.
            get { return "202106172007332_CommunityForms"; }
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
            // Site_SiteID is nullable, so a form can exist without a site; the index supports
            // lookups through that foreign key.
            CreateTable(
                "dbo.communityform",
                c => new
                    {
                        CommunityFormID = c.Int(nullable: false, identity: true),
                        FormNameEnglish = c.String(unicode: false),
                        IsPublished = c.Boolean(nullable: false),
                        LastUpdateTime = c.DateTime(nullable: false),
                        OriginalCreateTime = c.DateTime(nullable: false),
                        Site_SiteID = c.Int(),
                    })
                .PrimaryKey(t => t.CommunityFormID)
                .ForeignKey("dbo.site", t => t.Site_SiteID)
                .Index(t => t.Site_SiteID);
        }
        
        public override void Down()
        {
            // Undoes Up in reverse: the index and foreign key are removed before the table they
            // belong to.
            DropIndex("dbo.communityform", new[] { "Site_SiteID" });
            DropForeignKey("dbo.communityform", "Site_SiteID", "dbo.site");
            DropTable("dbo.communityform");
        }
    }
}

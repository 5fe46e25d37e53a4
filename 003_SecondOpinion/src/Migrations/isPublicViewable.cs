/*
 * Entity Framework migration that adds a non-nullable isPublicViewable boolean to both the
 * referral and document tables, and drops both columns again on Down.
 */
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
namespace SecondOpinion.Migrations
{
    public sealed class isPublicViewable : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(isPublicViewable));
        /// <summary>
        /// Entity Framework orders migrations by this Id, and its numeric prefix places this one
        /// among the others; it must not change once applied.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "201901161611242_isPublicViewable"; }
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
            /*MySql: isPublicViewable should not be nullable*/    AddColumn("dbo.referral", "isPublicViewable", c => c.Boolean(nullable: false));
            /*MySql: isPublicViewable should not be nullable*/    AddColumn("dbo.document", "isPublicViewable", c => c.Boolean(nullable: false));
        }
        /// <summary>
        /// Down drops the two columns in the reverse order of Up, which discards any flag values
        /// set since.
        /// </summary>
        public override void Down()
        {
            DropColumn("dbo.document", "isPublicViewable");
            DropColumn("dbo.referral", "isPublicViewable");
        }
    }
}

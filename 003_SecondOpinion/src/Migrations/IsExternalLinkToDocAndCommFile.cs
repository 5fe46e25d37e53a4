/*
 * Adds a non-nullable IsExternalLink boolean column to both the document and communityfile tables,
 * and Down removes both of them again.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class IsExternalLinkToDocAndCommFile : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.document", "IsExternalLink", c => c.Boolean(nullable: false));
            AddColumn("dbo.communityfile", "IsExternalLink", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            // Drops in reverse order of Up, so communityfile goes first.
            DropColumn("dbo.communityfile", "IsExternalLink");
            DropColumn("dbo.document", "IsExternalLink");
        }
    }
}

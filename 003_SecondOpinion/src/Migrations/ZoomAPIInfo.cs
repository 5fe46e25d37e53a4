/*
 * Adds four Zoom API setting columns to dbo.Site, and Down drops them in reverse order.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ZoomAPIInfo : DbMigration
    {
        public override void Up()
        {
            // Each column is non-nullable, and no default value is given here for rows that
            // already exist.
            AddColumn("dbo.Site", "ZoomAPIKey", c => c.String(nullable: false));
            AddColumn("dbo.Site", "ZoomAPISecret", c => c.String(nullable: false));
            AddColumn("dbo.Site", "ZoomAPISite", c => c.String(nullable: false));
            AddColumn("dbo.Site", "ZoomAPIHostUserID", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Site", "ZoomAPIHostUserID");
            DropColumn("dbo.Site", "ZoomAPISite");
            DropColumn("dbo.Site", "ZoomAPISecret");
            DropColumn("dbo.Site", "ZoomAPIKey");
        }
    }
}

/*
 * Adds a non-null boolean UseGlobalZoomCredentials flag to the site table; Down drops the column
 * and any stored flags.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SiteVMeetingChanges : DbMigration
    {
        public override void Up()
        {
            AddColumn("site", "UseGlobalZoomCredentials", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("site", "UseGlobalZoomCredentials");
        }
    }
}

namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class sitetosched : DbMigration
    {
        public override void Up()
        {
            // Required, so once the foreign key below is in place, every appointment row must
            // reference an existing site.
            AddColumn("dbo.scheduleappointment", "Site_SiteID", c => c.Int(nullable: false));
            AddForeignKey("dbo.scheduleappointment", "Site_SiteID", "dbo.site", "SiteID");
            CreateIndex("dbo.scheduleappointment", "Site_SiteID");
        }
        
        public override void Down()
        {
            DropIndex("dbo.scheduleappointment", new[] { "Site_SiteID" });
            DropForeignKey("dbo.scheduleappointment", "Site_SiteID", "dbo.site");
            DropColumn("dbo.scheduleappointment", "Site_SiteID");
        }
    }
}

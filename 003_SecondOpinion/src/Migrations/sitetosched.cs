namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class sitetosched : DbMigration
    {
        public override void Up()
        {
            // Optional, as the model's Site is, so appointment rows already in the table keep no
            // site and the foreign key below accepts them.
            AddColumn("dbo.scheduleappointment", "Site_SiteID", c => c.Int());
            AddForeignKey("dbo.scheduleappointment", "Site_SiteID", "dbo.site", "SiteID");
            CreateIndex("dbo.scheduleappointment", "Site_SiteID");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.scheduleappointment", "Site_SiteID", "dbo.site");
            DropIndex("dbo.scheduleappointment", new[] { "Site_SiteID" });
            DropColumn("dbo.scheduleappointment", "Site_SiteID");
        }
    }
}

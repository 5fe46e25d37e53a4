/*
 * Adds required AlertStartDate and AlertEndDate date-time columns to dbo.template; Down removes
 * both.
 */
using System.Data.Entity.Migrations;

namespace SecondOpinion.Migrations
{
    public sealed partial class alertStartEndDate : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.template", "AlertStartDate", c => c.DateTime(nullable: false));
            AddColumn("dbo.template", "AlertEndDate", c => c.DateTime(nullable: false));
        }
        
        public override void Down()
        {
            // Drops the columns in the reverse of the order Up added them, so the two methods
            // mirror each other.
            DropColumn("dbo.template", "AlertEndDate");
            DropColumn("dbo.template", "AlertStartDate");
        }
    }
}

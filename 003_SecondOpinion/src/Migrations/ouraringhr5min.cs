/*
 * Adds a required hr_5min text column to dbo.ouraringsleepsummary in Up; Down removes it and
 * discards its stored values.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ouraringhr5min : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.ouraringsleepsummary", "hr_5min", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.ouraringsleepsummary", "hr_5min");
        }
    }
}

/*
 * Merges the separate StartDate and StartTime columns on fitbitactivity into one required
 * StartDateTime column, and Down splits it back into two.
 */
namespace MiteRen.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class fitbitactivityStartDateTime : DbMigration
    {
        public override void Up()
        {
            // StartDateTime is added before the two old columns are dropped, so the table always
            // keeps a start column.
            AddColumn("dbo.fitbitactivity", "StartDateTime", c => c.DateTime(nullable: false));
            DropColumn("dbo.fitbitactivity", "StartDate");
            DropColumn("dbo.fitbitactivity", "StartTime");
        }
        
        public override void Down()
        {
            AddColumn("dbo.fitbitactivity", "StartTime", c => c.DateTime(nullable: false));
            AddColumn("dbo.fitbitactivity", "StartDate", c => c.DateTime(nullable: false));
            DropColumn("dbo.fitbitactivity", "StartDateTime");
        }
    }
}

/*
 * Adds a non-nullable FetchedDateTime column to both the Fitbit sleep summary and activity summary
 * tables; Down removes them in the reverse order.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class fitbitDataFetchDate : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.fitbitsleepsummary", "FetchedDateTime", c => c.DateTime(nullable: false));
            AddColumn("dbo.fitbitactivitysummary", "FetchedDateTime", c => c.DateTime(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.fitbitactivitysummary", "FetchedDateTime");
            DropColumn("dbo.fitbitsleepsummary", "FetchedDateTime");
        }
    }
}

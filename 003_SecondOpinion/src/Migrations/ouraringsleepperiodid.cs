/*
 * Up adds a required string period_id column to dbo.ouraringsleepsummary, and Down drops it.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ouraringsleepperiodid : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.ouraringsleepsummary", "period_id", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            // Dropping the column discards any period_id values already stored.
            DropColumn("dbo.ouraringsleepsummary", "period_id");
        }
    }
}

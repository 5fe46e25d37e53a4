/*
 * Adds a required integer MinutesRestless column to dbo.fitbitsleepsummary, and drops it again on
 * rollback.
 */
namespace MiteRen.Migrations {
    using System.Data.Entity.Migrations;
    
    public partial class fitbitsleeprestless : DbMigration {
        public override void Up() {
			AddColumn("dbo.fitbitsleepsummary", "MinutesRestless", c => c.Int(nullable: false));
        }
        
        public override void Down() {
            DropColumn("dbo.fitbitsleepsummary", "MinutesRestless");
        }
    }
}

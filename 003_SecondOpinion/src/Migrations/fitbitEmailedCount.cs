/*
 * Adds a required int column, PatientAuthRequestsEmailed, to dbo.fitbitpatient in Up and drops it
 * in Down.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class fitbitEmailedCount : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.fitbitpatient", "PatientAuthRequestsEmailed", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.fitbitpatient", "PatientAuthRequestsEmailed");
        }
    }
}

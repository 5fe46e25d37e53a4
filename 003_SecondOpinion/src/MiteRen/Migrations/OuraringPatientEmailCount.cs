/*
 * Adds a required integer column, PatientAuthRequestsEmailed, to ouraringpatient on upgrade, and
 * Down drops it to restore the earlier table shape.
 */
namespace MiteRen.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class OuraringPatientEmailCount : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.ouraringpatient", "PatientAuthRequestsEmailed", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.ouraringpatient", "PatientAuthRequestsEmailed");
        }
    }
}

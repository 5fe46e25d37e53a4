/*
 * Adds a required integer column, CovidExposureRiskLevel, to the patient table; Down removes the
 * column and its values.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class PatientRiskLevel : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.patient", "CovidExposureRiskLevel", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.patient", "CovidExposureRiskLevel");
        }
    }
}

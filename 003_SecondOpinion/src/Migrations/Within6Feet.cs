/*
 * Adds an integer column of the same name to both the patient and colleague exposure tables, and
 * drops each on downgrade.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class Within6Feet : DbMigration
    {
        public override void Up()
        {
            // Existing rows take -1, since no null is allowed.
            AddColumn("dbo.covidexposuretopatient", "Within6Feet", c => c.Int(nullable: false, defaultValue: -1));
            AddColumn("dbo.covidexposuretocolleague", "Within6Feet", c => c.Int(nullable: false, defaultValue: -1));
        }
        
        public override void Down()
        {
            DropColumn("dbo.covidexposuretocolleague", "Within6Feet");
            DropColumn("dbo.covidexposuretopatient", "Within6Feet");
        }
    }
}

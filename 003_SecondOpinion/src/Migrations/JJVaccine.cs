/*
 * Schema migration that replaces three vaccination columns with three new ones on both the patient
 * and colleague exposure tables. Up adds the new columns before dropping the old ones, and Down
 * repeats those steps in exact reverse order. Either direction leaves each table with a complete
 * set of either the old fields or the new fields.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class JJVaccine : DbMigration
    {
        public override void Up()
        {
            // The new date is held as a non-nullable string, not a date type, just like the
            // dropped date columns it replaces.
            AddColumn("dbo.covidexposuretopatient", "VaccineCount", c => c.Int(nullable: false));
            AddColumn("dbo.covidexposuretopatient", "IsJJVaccine", c => c.Boolean(nullable: false));
            AddColumn("dbo.covidexposuretopatient", "LastVaccinateDate", c => c.String(nullable: false));
            AddColumn("dbo.covidexposuretocolleague", "VaccineCount", c => c.Int(nullable: false));
            AddColumn("dbo.covidexposuretocolleague", "IsJJVaccine", c => c.Boolean(nullable: false));
            AddColumn("dbo.covidexposuretocolleague", "LastVaccinateDate", c => c.String(nullable: false));
            // These drops run after all the adds, and any data in these columns is lost, since no
            // step copies it into the new fields.
            DropColumn("dbo.covidexposuretopatient", "FullyVaccinated");
            DropColumn("dbo.covidexposuretopatient", "FullyVaccinatedDate");
            DropColumn("dbo.covidexposuretopatient", "FullyVaccinatedBoosterDate");
            DropColumn("dbo.covidexposuretocolleague", "FullyVaccinated");
            DropColumn("dbo.covidexposuretocolleague", "FullyVaccinatedDate");
            DropColumn("dbo.covidexposuretocolleague", "FullyVaccinatedBoosterDate");
        }
        
        public override void Down()
        {
            // The restored columns come back without their old values, because Up discarded them.
            AddColumn("dbo.covidexposuretocolleague", "FullyVaccinatedBoosterDate", c => c.String(nullable: false));
            AddColumn("dbo.covidexposuretocolleague", "FullyVaccinatedDate", c => c.String(nullable: false));
            AddColumn("dbo.covidexposuretocolleague", "FullyVaccinated", c => c.Boolean(nullable: false));
            AddColumn("dbo.covidexposuretopatient", "FullyVaccinatedBoosterDate", c => c.String(nullable: false));
            AddColumn("dbo.covidexposuretopatient", "FullyVaccinatedDate", c => c.String(nullable: false));
            AddColumn("dbo.covidexposuretopatient", "FullyVaccinated", c => c.Boolean(nullable: false));
            DropColumn("dbo.covidexposuretocolleague", "LastVaccinateDate");
            DropColumn("dbo.covidexposuretocolleague", "IsJJVaccine");
            DropColumn("dbo.covidexposuretocolleague", "VaccineCount");
            DropColumn("dbo.covidexposuretopatient", "LastVaccinateDate");
            DropColumn("dbo.covidexposuretopatient", "IsJJVaccine");
            DropColumn("dbo.covidexposuretopatient", "VaccineCount");
        }
    }
}

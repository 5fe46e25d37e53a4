/*
 * Adds exposure and vaccination details to the covidexposuretopatient table as an Entity Framework
 * migration. Up creates ten columns and Down removes the same ten, so both methods must be changed
 * together whenever a column is added, renamed or retyped here.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CovExpData : DbMigration
    {
        public override void Up()
        {
            // Seven of the first eight columns are non-nullable booleans. WearingN95 is a
            // non-nullable int rather than a boolean.
            AddColumn("dbo.covidexposuretopatient", "PatientWearingMask", c => c.Boolean(nullable: false));
            AddColumn("dbo.covidexposuretopatient", "Spend15MinsWithPatient", c => c.Boolean(nullable: false));
            AddColumn("dbo.covidexposuretopatient", "WearingMaskAtAllTimes", c => c.Boolean(nullable: false));
            AddColumn("dbo.covidexposuretopatient", "WearingN95", c => c.Int(nullable: false));
            AddColumn("dbo.covidexposuretopatient", "WearingEyeProtection", c => c.Boolean(nullable: false));
            AddColumn("dbo.covidexposuretopatient", "WearingGown", c => c.Boolean(nullable: false));
            AddColumn("dbo.covidexposuretopatient", "WearingGloves", c => c.Boolean(nullable: false));
            AddColumn("dbo.covidexposuretopatient", "FullyVaccinated", c => c.Boolean(nullable: false));
            // The two vaccination dates are stored as non-unicode text. They have no nullable
            // argument, so they allow NULL, unlike the eight columns above.
            AddColumn("dbo.covidexposuretopatient", "FullyVaccinatedDate", c => c.String(unicode: false));
            AddColumn("dbo.covidexposuretopatient", "FullyVaccinatedBoosterDate", c => c.String(unicode: false));
        }
        
        /// <summary>
        /// Drops exactly the ten columns Up created, in reverse order, and discards any data they
        /// hold.
        /// </summary>
        public override void Down()
        {
            DropColumn("dbo.covidexposuretopatient", "FullyVaccinatedBoosterDate");
            DropColumn("dbo.covidexposuretopatient", "FullyVaccinatedDate");
            DropColumn("dbo.covidexposuretopatient", "FullyVaccinated");
            DropColumn("dbo.covidexposuretopatient", "WearingGloves");
            DropColumn("dbo.covidexposuretopatient", "WearingGown");
            DropColumn("dbo.covidexposuretopatient", "WearingEyeProtection");
            DropColumn("dbo.covidexposuretopatient", "WearingN95");
            DropColumn("dbo.covidexposuretopatient", "WearingMaskAtAllTimes");
            DropColumn("dbo.covidexposuretopatient", "Spend15MinsWithPatient");
            DropColumn("dbo.covidexposuretopatient", "PatientWearingMask");
        }
    }
}

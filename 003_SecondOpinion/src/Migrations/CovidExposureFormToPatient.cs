/*
 * Adds a required non-Unicode string column, CovidExposureForm, to the patient table; Down drops
 * it again.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CovidExposureFormToPatient : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.patient", "CovidExposureForm", c => c.String(nullable: false, unicode: false));
        }
        
        public override void Down()
        {
            // Dropping the column loses every value written since Up ran.
            DropColumn("dbo.patient", "CovidExposureForm");
        }
    }
}

/*
 * Schema migration that removes two text columns from dbo.patientcareplan; reverting it recreates
 * them as non-Unicode strings.
 */
namespace DalneTra.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class serologyNew : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.patientcareplan", "ATimeTests");
            DropColumn("dbo.patientcareplan", "ATimeDates");
        }
        
        public override void Down()
        {
            // Rollback re-adds the columns in reverse drop order, but values removed by Up are not
            // brought back.
            AddColumn("dbo.patientcareplan", "ATimeDates", c => c.String(unicode: false));
            AddColumn("dbo.patientcareplan", "ATimeTests", c => c.String(unicode: false));
        }
    }
}

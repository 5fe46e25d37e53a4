/*
 * Changes the schema of the patientcareplan table as an Entity Framework migration: Up adds two
 * string columns and drops ten others, and Down reverses those steps in mirrored order. Running Up
 * discards whatever the ten dropped columns held, and Down only recreates them empty, so a round
 * trip loses that data.
 */
namespace DalneTra.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class Various : DbMigration
    {
        public override void Up()
        {
            // unicode: false asks for a non-Unicode string column type rather than the default
            // Unicode one.
            AddColumn("dbo.patientcareplan", "NAASwabLoc", c => c.String(unicode: false));
            AddColumn("dbo.patientcareplan", "PlanOfCare", c => c.String(unicode: false));
            // Nothing copies values from the dropped columns into the two new ones before they are
            // removed.
            DropColumn("dbo.patientcareplan", "GonCult");
            DropColumn("dbo.patientcareplan", "GonCultLoc");
            DropColumn("dbo.patientcareplan", "GonCultDesc");
            DropColumn("dbo.patientcareplan", "WetPrep");
            DropColumn("dbo.patientcareplan", "WetPrepDesc");
            DropColumn("dbo.patientcareplan", "OthCultTak");
            DropColumn("dbo.patientcareplan", "OthTestPer");
            DropColumn("dbo.patientcareplan", "Serology");
            DropColumn("dbo.patientcareplan", "SerolDesc");
            DropColumn("dbo.patientcareplan", "POCAddCom");
        }
        
        /// <summary>
        /// Re-adds the ten columns as non-Unicode strings, then drops the two columns Up created.
        /// </summary>
        public override void Down()
        {
            AddColumn("dbo.patientcareplan", "POCAddCom", c => c.String(unicode: false));
            AddColumn("dbo.patientcareplan", "SerolDesc", c => c.String(unicode: false));
            AddColumn("dbo.patientcareplan", "Serology", c => c.String(unicode: false));
            AddColumn("dbo.patientcareplan", "OthTestPer", c => c.String(unicode: false));
            AddColumn("dbo.patientcareplan", "OthCultTak", c => c.String(unicode: false));
            AddColumn("dbo.patientcareplan", "WetPrepDesc", c => c.String(unicode: false));
            AddColumn("dbo.patientcareplan", "WetPrep", c => c.String(unicode: false));
            AddColumn("dbo.patientcareplan", "GonCultDesc", c => c.String(unicode: false));
            AddColumn("dbo.patientcareplan", "GonCultLoc", c => c.String(unicode: false));
            AddColumn("dbo.patientcareplan", "GonCult", c => c.String(unicode: false));
            DropColumn("dbo.patientcareplan", "PlanOfCare");
            DropColumn("dbo.patientcareplan", "NAASwabLoc");
        }
    }
}

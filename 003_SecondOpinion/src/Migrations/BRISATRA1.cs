/*
 * Entity Framework migration that adds medication checkbox columns to the brisatraintakeform table
 * and turns MedicationOther from text into a boolean. Up adds seven non-nullable boolean columns
 * and one text column, then alters MedicationOther; Down undoes these steps in reverse.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class BRISATRA1 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.brisatraintakeform", "MedicationNone", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "MedicationTylenolOrOtherOTC", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "MedicationPrescriptionAntiInflammatory", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "MedicationTylenol3Or4", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "MedicationPercocet", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "MedicationOxycontinOrMorphine", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "MedicationHydromorphone", c => c.Boolean(nullable: false));
            // SMedicationOther is a nullable non-Unicode text column, the same type that Down
            // gives back to MedicationOther.
            AddColumn("dbo.brisatraintakeform", "SMedicationOther", c => c.String(unicode: false));
            // MedicationOther becomes a non-nullable boolean; how existing text values convert is
            // left to the database.
            AlterColumn("dbo.brisatraintakeform", "MedicationOther", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            // Down restores MedicationOther's text type first, then drops the added columns in
            // reverse order, so any values stored in those columns are lost.
            AlterColumn("dbo.brisatraintakeform", "MedicationOther", c => c.String(unicode: false));
            DropColumn("dbo.brisatraintakeform", "SMedicationOther");
            DropColumn("dbo.brisatraintakeform", "MedicationHydromorphone");
            DropColumn("dbo.brisatraintakeform", "MedicationOxycontinOrMorphine");
            DropColumn("dbo.brisatraintakeform", "MedicationPercocet");
            DropColumn("dbo.brisatraintakeform", "MedicationTylenol3Or4");
            DropColumn("dbo.brisatraintakeform", "MedicationPrescriptionAntiInflammatory");
            DropColumn("dbo.brisatraintakeform", "MedicationTylenolOrOtherOTC");
            DropColumn("dbo.brisatraintakeform", "MedicationNone");
        }
    }
}

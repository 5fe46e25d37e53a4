/*
 * Entity Framework migration that adds a VitalRange table of integer bounds tied one-to-one to
 * Patient, plus six color text columns on Vital; Down reverses every change.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class VitalRange : DbMigration
    {
        public override void Up()
        {
            // VitalRangeID is both primary key and foreign key to Patient, so a patient has at
            // most one range row; all twelve bounds are non-nullable, so each insert must supply
            // every value.
            CreateTable(
                "VitalRange",
                c => new
                    {
                        VitalRangeID = c.Int(nullable: false),
                        PatientNIBPSYSMax = c.Int(nullable: false),
                        PatientNIBPSYSMin = c.Int(nullable: false),
                        PatientNIBPDIAMax = c.Int(nullable: false),
                        PatientNIBPDIAMin = c.Int(nullable: false),
                        PatientPULSMax = c.Int(nullable: false),
                        PatientPULSMin = c.Int(nullable: false),
                        PatientSPO2Max = c.Int(nullable: false),
                        PatientSPO2Min = c.Int(nullable: false),
                        PatientPPMax = c.Int(nullable: false),
                        PatientPPMin = c.Int(nullable: false),
                        PatientHRMax = c.Int(nullable: false),
                        PatientHRMin = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.VitalRangeID)
                .ForeignKey("Patient", t => t.VitalRangeID)
                .Index(t => t.VitalRangeID);
            
            // Each color column is a nullable non-Unicode string, so existing Vital rows get null
            // and need no default.
            AddColumn("Vital", "Color_NIBPSYS", c => c.String(unicode: false));
            AddColumn("Vital", "Color_NIBPDIA", c => c.String(unicode: false));
            AddColumn("Vital", "Color_PULS", c => c.String(unicode: false));
            AddColumn("Vital", "Color_SPO2", c => c.String(unicode: false));
            AddColumn("Vital", "Color_PP", c => c.String(unicode: false));
            AddColumn("Vital", "Color_HR", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            // The index and foreign key go first because their table is dropped last; the column
            // drops touch only Vital.
            DropIndex("VitalRange", new[] { "VitalRangeID" });
            DropForeignKey("VitalRange", "VitalRangeID", "Patient");
            DropColumn("Vital", "Color_HR");
            DropColumn("Vital", "Color_PP");
            DropColumn("Vital", "Color_SPO2");
            DropColumn("Vital", "Color_PULS");
            DropColumn("Vital", "Color_NIBPDIA");
            DropColumn("Vital", "Color_NIBPSYS");
            DropTable("VitalRange");
        }
    }
}

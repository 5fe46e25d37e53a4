/*
 * Extends the dbo.safecareform table with twenty-one columns through an Entity Framework
 * code-first migration: Up adds them and Down removes them again. The migration's Id and target
 * model come from the generated partial half of this class, and the migrations history records it
 * under that Id once Up has run.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SAFECareForm1 : DbMigration
    {
        /// <summary>
        /// Adds ten text columns, then nine non-nullable flag columns, then two more text columns.
        /// Each string column uses unicode: false with no maxLength, so it is stored as a
        /// non-Unicode column whose size the provider picks, and it accepts null.
        /// </summary>
        public override void Up()
        {
            // DateOfService and AgeOnDateOfService are text columns rather than date or number
            // columns, so the database does not check their format.
            AddColumn("dbo.safecareform", "DateOfService", c => c.String(unicode: false));
            AddColumn("dbo.safecareform", "AgeOnDateOfService", c => c.String(unicode: false));
            AddColumn("dbo.safecareform", "PrimaryAbuseType", c => c.String(unicode: false));
            AddColumn("dbo.safecareform", "OtherAbuseType", c => c.String(unicode: false));
            AddColumn("dbo.safecareform", "MedicalHistory", c => c.String(unicode: false));
            AddColumn("dbo.safecareform", "PhysicalExamFindings", c => c.String(unicode: false));
            AddColumn("dbo.safecareform", "GenitalExamFindings", c => c.String(unicode: false));
            AddColumn("dbo.safecareform", "AnalExamFindings", c => c.String(unicode: false));
            AddColumn("dbo.safecareform", "DiagImpressionOfEXMFindings", c => c.String(unicode: false));
            AddColumn("dbo.safecareform", "DiagnosticImpression", c => c.String(unicode: false));
            // The flag columns are nullable: false, so every existing row needs a value when the
            // column is added. No defaultValue is given, which leaves that value to how the
            // provider handles adding a non-nullable column.
            AddColumn("dbo.safecareform", "AFBruise", c => c.Boolean(nullable: false));
            AddColumn("dbo.safecareform", "AFAbrasion", c => c.Boolean(nullable: false));
            AddColumn("dbo.safecareform", "AFLaceration", c => c.Boolean(nullable: false));
            AddColumn("dbo.safecareform", "AFErythema", c => c.Boolean(nullable: false));
            AddColumn("dbo.safecareform", "AFHematoma", c => c.Boolean(nullable: false));
            AddColumn("dbo.safecareform", "AFTransection", c => c.Boolean(nullable: false));
            AddColumn("dbo.safecareform", "AFDeepNotch", c => c.Boolean(nullable: false));
            AddColumn("dbo.safecareform", "AFEdemaOfHymen", c => c.Boolean(nullable: false));
            AddColumn("dbo.safecareform", "AFOther", c => c.Boolean(nullable: false));
            AddColumn("dbo.safecareform", "SexualMaturity", c => c.String(unicode: false));
            AddColumn("dbo.safecareform", "Reviewer", c => c.String(unicode: false));
        }
        
        /// <summary>
        /// Drops the same twenty-one columns in the reverse of the order Up adds them, so rolling
        /// back deletes whatever those columns hold. Any column added to Up needs a matching drop
        /// here, or the schema will not return to its earlier shape.
        /// </summary>
        public override void Down()
        {
            DropColumn("dbo.safecareform", "Reviewer");
            DropColumn("dbo.safecareform", "SexualMaturity");
            DropColumn("dbo.safecareform", "AFOther");
            DropColumn("dbo.safecareform", "AFEdemaOfHymen");
            DropColumn("dbo.safecareform", "AFDeepNotch");
            DropColumn("dbo.safecareform", "AFTransection");
            DropColumn("dbo.safecareform", "AFHematoma");
            DropColumn("dbo.safecareform", "AFErythema");
            DropColumn("dbo.safecareform", "AFLaceration");
            DropColumn("dbo.safecareform", "AFAbrasion");
            DropColumn("dbo.safecareform", "AFBruise");
            DropColumn("dbo.safecareform", "DiagnosticImpression");
            DropColumn("dbo.safecareform", "DiagImpressionOfEXMFindings");
            DropColumn("dbo.safecareform", "AnalExamFindings");
            DropColumn("dbo.safecareform", "GenitalExamFindings");
            DropColumn("dbo.safecareform", "PhysicalExamFindings");
            DropColumn("dbo.safecareform", "MedicalHistory");
            DropColumn("dbo.safecareform", "OtherAbuseType");
            DropColumn("dbo.safecareform", "PrimaryAbuseType");
            DropColumn("dbo.safecareform", "AgeOnDateOfService");
            DropColumn("dbo.safecareform", "DateOfService");
        }
    }
}

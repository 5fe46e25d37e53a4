/*
 * Reshapes the dbo.nbsaneform table in one Entity Framework 6 code-first migration step: Up adds
 * 42 string columns and drops 7 older ones, and Down reverses exactly those changes. The other
 * half of this partial class implements IMigrationMetadata, giving the migration Id that Entity
 * Framework uses to order and record this step, and the serialized target model read from
 * resources. Up and Down are not called directly; the migrator calls them when the database is
 * moved forward past or back before this Id. Every column touched here uses the same definition,
 * so the schema after Down matches the one before Up, though data is not preserved.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class NBSANEForm6 : DbMigration
    {
        /// <summary>
        /// Adds all new columns before dropping any old ones. Entity Framework turns each AddColumn
        /// and DropColumn call into a schema operation and runs them in call order, so the order
        /// here is the order of the ALTER statements.
        /// </summary>
        public override void Up()
        {
            // Each column is declared as a string with unicode set to false, which maps to a
            // non-Unicode character type. No nullable flag is given, so the column allows NULL and
            // existing rows get NULL rather than a default value. No maxLength is given, so the
            // provider picks its default length.
            AddColumn("dbo.nbsaneform", "PhysAssessPerfBySANE", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "PhysAssessIfNotCompleted", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "BodyBluntForceDescription", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "GenitalBluntForceDescription", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "BodySharpForceDescription", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "GenitalSharpForceDescription", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "HeadInjuryDescription", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "LossOfConsciousnessDescription", c => c.String(unicode: false));
            // Several fields come in pairs, a value column followed by a Desc or Description
            // column, as with MemoryLoss here. Both halves are plain independent strings; nothing
            // in the schema ties them together.
            AddColumn("dbo.nbsaneform", "MemoryLoss", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "MemoryLossDescription", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "PhysForceRetraint", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "PhysForceRestraintDesc", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "ThreatsUsed", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "ThreatsUsedDesc", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "WeaponsUsedOrThreatened", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "WeaponsUsedOrThreatenedDesc", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "DutyToReport", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "ToWhomReported", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "ReportedByWhom", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "ReportedDateAndTime", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "DelayedReport", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "ImminentHarmReported", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "TetanusVaccine", c => c.String(unicode: false));
            // Column names are used exactly as written here and must match the entity properties
            // character for character. Renaming one here without the model, or the reverse, makes
            // the stored Target snapshot disagree with the model and leads to a new pending
            // migration.
            AddColumn("dbo.nbsaneform", "EmergencyContraceptionGivenNo", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "STIPrphylaxisGivenNo", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "OtherMedicationsGiven", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "BloodWorkRecommended", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "BloodWorkRecommendedDesc", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "SafetyPlanningCompleted", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "SafetyPlanningCompletedDesc", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "FullDACompleted", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "FullDACompletedScore", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "ClientReferredTo", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "InitialPoliceInvolvement", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "IncidentReportedTo", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "PoliceFileNumber", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "DateIncidentReported", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "TimeIncidentReported", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "ForensiceEvidenceCollectedKitNumber", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "PhotosTaken", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "CollectedProductsOfConception", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "DispositionOfEvidence", c => c.String(unicode: false));
            // Dropping a column deletes its stored values for every row. Running Down later
            // re-creates these columns empty, so whatever they held before Up ran cannot be
            // recovered.
            DropColumn("dbo.nbsaneform", "Trauma");
            DropColumn("dbo.nbsaneform", "OtherTrauma");
            DropColumn("dbo.nbsaneform", "ForensiceEvidenceNotCollectedBecause");
            DropColumn("dbo.nbsaneform", "OtherReasonWhyEvidenceCollectedNotDone");
            DropColumn("dbo.nbsaneform", "ReportToPolice");
            DropColumn("dbo.nbsaneform", "NameOfPoliceOfficer");
            DropColumn("dbo.nbsaneform", "ReasonExergencyContraceptionNotGiven");
        }
        
        /// <summary>
        /// Undoes Up, so running Up and then Down leaves the table with the same columns and types
        /// as before. Any values written to the 42 added columns are lost when they are dropped
        /// here.
        /// </summary>
        public override void Down()
        {
            // Re-adds the seven columns that Up dropped, listed in the reverse of Up's drop order
            // and with the same non-Unicode, nullable string definition, so their type matches the
            // earlier schema. Existing rows get NULL in each of them.
            AddColumn("dbo.nbsaneform", "ReasonExergencyContraceptionNotGiven", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "NameOfPoliceOfficer", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "ReportToPolice", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "OtherReasonWhyEvidenceCollectedNotDone", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "ForensiceEvidenceNotCollectedBecause", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "OtherTrauma", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "Trauma", c => c.String(unicode: false));
            // Drops the 42 columns that Up added, walking Up's list from its last entry back to
            // its first. Any column added to Up must also be dropped here, or stepping back past
            // this migration leaves it in place and the table no longer matches the earlier model.
            DropColumn("dbo.nbsaneform", "DispositionOfEvidence");
            DropColumn("dbo.nbsaneform", "CollectedProductsOfConception");
            DropColumn("dbo.nbsaneform", "PhotosTaken");
            DropColumn("dbo.nbsaneform", "ForensiceEvidenceCollectedKitNumber");
            DropColumn("dbo.nbsaneform", "TimeIncidentReported");
            DropColumn("dbo.nbsaneform", "DateIncidentReported");
            DropColumn("dbo.nbsaneform", "PoliceFileNumber");
            DropColumn("dbo.nbsaneform", "IncidentReportedTo");
            DropColumn("dbo.nbsaneform", "InitialPoliceInvolvement");
            DropColumn("dbo.nbsaneform", "ClientReferredTo");
            DropColumn("dbo.nbsaneform", "FullDACompletedScore");
            DropColumn("dbo.nbsaneform", "FullDACompleted");
            DropColumn("dbo.nbsaneform", "SafetyPlanningCompletedDesc");
            DropColumn("dbo.nbsaneform", "SafetyPlanningCompleted");
            DropColumn("dbo.nbsaneform", "BloodWorkRecommendedDesc");
            DropColumn("dbo.nbsaneform", "BloodWorkRecommended");
            DropColumn("dbo.nbsaneform", "OtherMedicationsGiven");
            DropColumn("dbo.nbsaneform", "STIPrphylaxisGivenNo");
            DropColumn("dbo.nbsaneform", "EmergencyContraceptionGivenNo");
            DropColumn("dbo.nbsaneform", "TetanusVaccine");
            DropColumn("dbo.nbsaneform", "ImminentHarmReported");
            DropColumn("dbo.nbsaneform", "DelayedReport");
            DropColumn("dbo.nbsaneform", "ReportedDateAndTime");
            DropColumn("dbo.nbsaneform", "ReportedByWhom");
            DropColumn("dbo.nbsaneform", "ToWhomReported");
            DropColumn("dbo.nbsaneform", "DutyToReport");
            DropColumn("dbo.nbsaneform", "WeaponsUsedOrThreatenedDesc");
            DropColumn("dbo.nbsaneform", "WeaponsUsedOrThreatened");
            DropColumn("dbo.nbsaneform", "ThreatsUsedDesc");
            DropColumn("dbo.nbsaneform", "ThreatsUsed");
            DropColumn("dbo.nbsaneform", "PhysForceRestraintDesc");
            DropColumn("dbo.nbsaneform", "PhysForceRetraint");
            DropColumn("dbo.nbsaneform", "MemoryLossDescription");
            DropColumn("dbo.nbsaneform", "MemoryLoss");
            DropColumn("dbo.nbsaneform", "LossOfConsciousnessDescription");
            DropColumn("dbo.nbsaneform", "HeadInjuryDescription");
            DropColumn("dbo.nbsaneform", "GenitalSharpForceDescription");
            DropColumn("dbo.nbsaneform", "BodySharpForceDescription");
            DropColumn("dbo.nbsaneform", "GenitalBluntForceDescription");
            DropColumn("dbo.nbsaneform", "BodyBluntForceDescription");
            DropColumn("dbo.nbsaneform", "PhysAssessIfNotCompleted");
            DropColumn("dbo.nbsaneform", "PhysAssessPerfBySANE");
        }
    }
}

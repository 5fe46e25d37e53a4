/*
 * Extends the maidintakeform table with 23 new columns, and removes them again on rollback, as an
 * Entity Framework migration. Up adds sixteen string columns and seven non-nullable boolean flags.
 * Down drops the same 23 columns, so applying Up then Down leaves the table as it was. Entity
 * Framework identifies the migration through the IMigrationMetadata members and decides whether it
 * has been applied.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class MAID2 : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Looks up resources embedded under this type's name; only the Target property reads from
        /// it, so the "Target" entry must be present in that resource set.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(MAID2));
        
        /// <summary>
        /// Entity Framework records this id in its migration history and orders migrations by it,
        /// so changing it makes the migration look unapplied.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "202209262157591_MAID2"; }
        }
        
        /// <summary>
        /// Returning null means no model snapshot is supplied for the state before this migration.
        /// </summary>
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        /// <summary>
        /// The stored model snapshot after this migration, which Entity Framework compares with the
        /// current model to detect pending changes.
        /// </summary>
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            // String columns here are nullable by default, so existing rows simply get null;
            // unicode: false asks for a non-Unicode text type. Dates are held as plain text, not
            // date types.
            AddColumn("dbo.maidintakeform", "ConfirmedProcedureDateTime", c => c.String(unicode: false));
            AddColumn("dbo.maidintakeform", "FirstAssessor", c => c.String(unicode: false));
            AddColumn("dbo.maidintakeform", "FirstAssessmentDate", c => c.String(unicode: false));
            AddColumn("dbo.maidintakeform", "SecondAssessor", c => c.String(unicode: false));
            AddColumn("dbo.maidintakeform", "SecondAssessmentDate", c => c.String(unicode: false));
            AddColumn("dbo.maidintakeform", "ConsentDate", c => c.String(unicode: false));
            // Yes and No are separate non-nullable flags, so nothing in the schema stops both
            // being true or both false.
            AddColumn("dbo.maidintakeform", "FinalConsentWaiverYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidintakeform", "FinalConsentWaiverNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidintakeform", "FinalConsentWaiverDateAgreed", c => c.String(unicode: false));
            AddColumn("dbo.maidintakeform", "AttendingPhysician", c => c.String(unicode: false));
            AddColumn("dbo.maidintakeform", "ResourceNurse", c => c.String(unicode: false));
            AddColumn("dbo.maidintakeform", "RegistrationNumber", c => c.String(unicode: false));
            AddColumn("dbo.maidintakeform", "PharmacyDispenseDate", c => c.String(unicode: false));
            AddColumn("dbo.maidintakeform", "ProcedureLocation", c => c.String(unicode: false));
            AddColumn("dbo.maidintakeform", "DNRStatusYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidintakeform", "DNRStatusNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidintakeform", "TissueDonationYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidintakeform", "TissueDonationNo", c => c.Boolean(nullable: false));
            // A third flag makes tissue donation a yes, no or not-applicable choice, again
            // unenforced by the schema.
            AddColumn("dbo.maidintakeform", "TissueDonationNA", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidintakeform", "FuneralHome", c => c.String(unicode: false));
            AddColumn("dbo.maidintakeform", "SpecialEOLWishes", c => c.String(unicode: false));
            AddColumn("dbo.maidintakeform", "OtherAnticipatedNeeds", c => c.String(unicode: false));
            AddColumn("dbo.maidintakeform", "Comments", c => c.String(unicode: false));
        }
        
        /// <summary>
        /// Must drop exactly the columns Up added; a missing or misspelled name would leave a
        /// column behind or make the rollback fail.
        /// </summary>
        public override void Down()
        {
            DropColumn("dbo.maidintakeform", "Comments");
            DropColumn("dbo.maidintakeform", "OtherAnticipatedNeeds");
            DropColumn("dbo.maidintakeform", "SpecialEOLWishes");
            DropColumn("dbo.maidintakeform", "FuneralHome");
            DropColumn("dbo.maidintakeform", "TissueDonationNA");
            DropColumn("dbo.maidintakeform", "TissueDonationNo");
            DropColumn("dbo.maidintakeform", "TissueDonationYes");
            DropColumn("dbo.maidintakeform", "DNRStatusNo");
            DropColumn("dbo.maidintakeform", "DNRStatusYes");
            DropColumn("dbo.maidintakeform", "ProcedureLocation");
            DropColumn("dbo.maidintakeform", "PharmacyDispenseDate");
            DropColumn("dbo.maidintakeform", "RegistrationNumber");
            DropColumn("dbo.maidintakeform", "ResourceNurse");
            DropColumn("dbo.maidintakeform", "AttendingPhysician");
            DropColumn("dbo.maidintakeform", "FinalConsentWaiverDateAgreed");
            DropColumn("dbo.maidintakeform", "FinalConsentWaiverNo");
            DropColumn("dbo.maidintakeform", "FinalConsentWaiverYes");
            DropColumn("dbo.maidintakeform", "ConsentDate");
            DropColumn("dbo.maidintakeform", "SecondAssessmentDate");
            DropColumn("dbo.maidintakeform", "SecondAssessor");
            DropColumn("dbo.maidintakeform", "FirstAssessmentDate");
            DropColumn("dbo.maidintakeform", "FirstAssessor");
            DropColumn("dbo.maidintakeform", "ConfirmedProcedureDateTime");
        }
    }
}

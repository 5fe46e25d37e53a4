/*
 * Adds 21 columns to the dbo.preopquestionnaire table when applied (Up) and removes the same
 * columns when rolled back (Down). The columns record which interventions were offered or
 * completed, the format and consent chosen for each, and whether follow-up is required. The other
 * part of this partial class supplies the migration Id and a Target model snapshot, read from
 * resources, that Entity Framework uses to order this migration and compare it with the model.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PreOpQFormSummUpdates : DbMigration
    {
        /// <summary>
        /// Boolean columns are declared non-nullable, so each row must hold a value. String columns
        /// pass no nullable flag, so they allow null. The unicode: false option asks the provider
        /// for a non-Unicode text type.
        /// </summary>
        public override void Up()
        {
            AddColumn("dbo.preopquestionnaire", "cbInterventionSelfReview", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "cbInterventionOEducationGroup", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "txtInterventionOEducationGroup", c => c.String(unicode: false));
            // Virtual and face-to-face are two separate Boolean columns rather than one choice.
            // The schema does not stop both from being true or both from being false.
            AddColumn("dbo.preopquestionnaire", "rbInterventionOEducationGroupVirtual", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "rbInterventionOEducationGroupFaceToFace", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "cbInterventionOTCAppointment", c => c.Boolean(nullable: false));
            // The appointment date is stored as plain text, so the database applies no date format
            // or range check to it.
            AddColumn("dbo.preopquestionnaire", "txtInterventionOTCAppointmentDate", c => c.String(unicode: false));
            AddColumn("dbo.preopquestionnaire", "rbInterventionOTCAppointmentVirtual", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "rbInterventionOTCAppointmentFaceToFace", c => c.Boolean(nullable: false));
            // Verbal and written consent follow the same two-column pattern, so the database does
            // not enforce exactly one of them.
            AddColumn("dbo.preopquestionnaire", "rbInterventionOTCAppointmentConsentVerbal", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "rbInterventionOTCAppointmentConsentWritten", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "cbInterventionCompletedRentPurchaseInfo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "cbInterventionCompletedPrescriptionInsurance", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "cbInterventionCompletedPrescriptionLoanEgency", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "cbInterventionCompletedPrescriptionInsuranceRedCross", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "txtInterventionCompletedPrescriptionInsuranceOther", c => c.String(unicode: false));
            AddColumn("dbo.preopquestionnaire", "cbInterventionCompletedAppForDisabledParkingPermit", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "txtInterventionCompletedOther", c => c.String(unicode: false));
            // The none and required follow-up flags are independent columns. A reason in
            // txtFollowUpReason is not tied to rbFollowUpRequired by any constraint.
            AddColumn("dbo.preopquestionnaire", "rbFollowUpNone", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "rbFollowUpRequired", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "txtFollowUpReason", c => c.String(unicode: false));
        }
        
        /// <summary>
        /// Drops the same 21 columns in the reverse order that Up adds them, which discards any
        /// data they hold. Each AddColumn in Up needs a matching DropColumn here, or a rollback
        /// leaves that column behind.
        /// </summary>
        public override void Down()
        {
            DropColumn("dbo.preopquestionnaire", "txtFollowUpReason");
            DropColumn("dbo.preopquestionnaire", "rbFollowUpRequired");
            DropColumn("dbo.preopquestionnaire", "rbFollowUpNone");
            DropColumn("dbo.preopquestionnaire", "txtInterventionCompletedOther");
            DropColumn("dbo.preopquestionnaire", "cbInterventionCompletedAppForDisabledParkingPermit");
            DropColumn("dbo.preopquestionnaire", "txtInterventionCompletedPrescriptionInsuranceOther");
            DropColumn("dbo.preopquestionnaire", "cbInterventionCompletedPrescriptionInsuranceRedCross");
            DropColumn("dbo.preopquestionnaire", "cbInterventionCompletedPrescriptionLoanEgency");
            DropColumn("dbo.preopquestionnaire", "cbInterventionCompletedPrescriptionInsurance");
            DropColumn("dbo.preopquestionnaire", "cbInterventionCompletedRentPurchaseInfo");
            DropColumn("dbo.preopquestionnaire", "rbInterventionOTCAppointmentConsentWritten");
            DropColumn("dbo.preopquestionnaire", "rbInterventionOTCAppointmentConsentVerbal");
            DropColumn("dbo.preopquestionnaire", "rbInterventionOTCAppointmentFaceToFace");
            DropColumn("dbo.preopquestionnaire", "rbInterventionOTCAppointmentVirtual");
            DropColumn("dbo.preopquestionnaire", "txtInterventionOTCAppointmentDate");
            DropColumn("dbo.preopquestionnaire", "cbInterventionOTCAppointment");
            DropColumn("dbo.preopquestionnaire", "rbInterventionOEducationGroupFaceToFace");
            DropColumn("dbo.preopquestionnaire", "rbInterventionOEducationGroupVirtual");
            DropColumn("dbo.preopquestionnaire", "txtInterventionOEducationGroup");
            DropColumn("dbo.preopquestionnaire", "cbInterventionOEducationGroup");
            DropColumn("dbo.preopquestionnaire", "cbInterventionSelfReview");
        }
    }
}

/*
 * Adds thirty-seven columns to the dbo.maidchecklistforprescribedmedication table and removes them
 * again on rollback. Entity Framework's migrations runner calls Up when moving the database
 * forward past this migration and Down when moving back below it. The other half of this partial
 * class supplies the migration's ID and the target model snapshot, read from the "Target"
 * resource, with a null Source. The new columns are seven required text fields of up to 1000
 * nvarchar characters and thirty non-nullable booleans, twenty-four of which come as Yes/No pairs
 * for checklist items.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class MAIDChecklist1 : DbMigration
    {
        /// <summary>
        /// Each AddColumn only records an operation; nothing reaches the database until the runner
        /// turns the recorded operations into SQL and runs them in the order they were added. Every
        /// column here is non-nullable and passes no default value, so how rows already in the
        /// table get values for them is left to the database provider's SQL generator.
        /// </summary>
        public override void Up()
        {
            // Each of the three people on the checklist (first assessor, second assessor,
            // consulting expert) gets a name column plus a Physician flag and a Nurse flag. The
            // two flags are separate booleans, so the schema does not stop both or neither from
            // being set.
            AddColumn("dbo.maidchecklistforprescribedmedication", "FirstAssessorName", c => c.String(nullable: false, maxLength: 1000, storeType: "nvarchar"));
            AddColumn("dbo.maidchecklistforprescribedmedication", "FirstAssessorPhysician", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidchecklistforprescribedmedication", "FirstAssessorNurse", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidchecklistforprescribedmedication", "SecondAssessorName", c => c.String(nullable: false, maxLength: 1000, storeType: "nvarchar"));
            AddColumn("dbo.maidchecklistforprescribedmedication", "SecondAssessorPhysician", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidchecklistforprescribedmedication", "SecondAssessorNurse", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidchecklistforprescribedmedication", "ConsultingExpertName", c => c.String(nullable: false, maxLength: 1000, storeType: "nvarchar"));
            AddColumn("dbo.maidchecklistforprescribedmedication", "ConsultingExpertPhysician", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidchecklistforprescribedmedication", "ConsultingExpertNurse", c => c.Boolean(nullable: false));
            // Checklist items from here through the licensing items are stored as Yes/No pairs of
            // booleans rather than one column per item. With two non-nullable columns, an
            // unanswered item is both false, and nothing at the database level prevents both from
            // being true.
            AddColumn("dbo.maidchecklistforprescribedmedication", "CLPatientRequestFormPresentYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidchecklistforprescribedmedication", "CLPatientRequestFormPresentNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidchecklistforprescribedmedication", "CLAssessmentOfEligibilityFormPresentByFirstAssessorYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidchecklistforprescribedmedication", "CLAssessmentOfEligibilityFormPresentByFirstAssessorNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidchecklistforprescribedmedication", "CLAssessmentOfEligibilityFormPresentBySecondAssessorYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidchecklistforprescribedmedication", "CLAssessmentOfEligibilityFormPresentBySecondAssessorNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidchecklistforprescribedmedication", "CLDeathNotReasonablyForeseeableYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidchecklistforprescribedmedication", "CLDeathNotReasonablyForeseeableNo", c => c.Boolean(nullable: false));
            // The "AndNoExpertise" item and the "AndDeclarationOfEligibility" item below are pairs
            // of their own, separate from the items they extend, so each one holds its own answer.
            AddColumn("dbo.maidchecklistforprescribedmedication", "CLDeathNotReasonablyForeseeableAndNoExpertiseYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidchecklistforprescribedmedication", "CLDeathNotReasonablyForeseeableAndNoExpertiseNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidchecklistforprescribedmedication", "CLPatientConsentFormPresentYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidchecklistforprescribedmedication", "CLPatientConsentFormPresentNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidchecklistforprescribedmedication", "CLPatientConsentFormPresentAndDeclarationOfEligibilityYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidchecklistforprescribedmedication", "CLPatientConsentFormPresentAndDeclarationOfEligibilityNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidchecklistforprescribedmedication", "CLWaiverOfFinalConsentPresentYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidchecklistforprescribedmedication", "CLWaiverOfFinalConsentPresentNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidchecklistforprescribedmedication", "CLAdvancedConsentForSelfAdministratorPresentYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidchecklistforprescribedmedication", "CLAdvancedConsentForSelfAdministratorPresentNo", c => c.Boolean(nullable: false));
            // One licensing pair follows for each person named above. Adding another person would
            // mean a new name column, two role flags and a new pair here, with matching drops in
            // Down.
            AddColumn("dbo.maidchecklistforprescribedmedication", "CLFirstAssessorIsLicensedInProvinceOfNewBrunswickYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidchecklistforprescribedmedication", "CLFirstAssessorIsLicensedInProvinceOfNewBrunswickNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidchecklistforprescribedmedication", "CLSecondAssessorIsLicensedInProvinceOfNewBrunswickYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidchecklistforprescribedmedication", "CLSecondAssessorIsLicensedInProvinceOfNewBrunswickNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidchecklistforprescribedmedication", "CLConsultingAssessorIsLicensedInProvinceOfNewBrunswickYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidchecklistforprescribedmedication", "CLConsultingAssessorIsLicensedInProvinceOfNewBrunswickNo", c => c.Boolean(nullable: false));
            // The closing four text columns record who filled out the form, their role, the
            // completion date and the signature. Each is required and limited to 1000 characters.
            AddColumn("dbo.maidchecklistforprescribedmedication", "NameOfPersonFillingOutForm", c => c.String(nullable: false, maxLength: 1000, storeType: "nvarchar"));
            AddColumn("dbo.maidchecklistforprescribedmedication", "RoleOfPersonFillingOutForm", c => c.String(nullable: false, maxLength: 1000, storeType: "nvarchar"));
            // DateCompleted is a text column, so the database stores whatever string is written
            // and does not check it as a date.
            AddColumn("dbo.maidchecklistforprescribedmedication", "DateCompleted", c => c.String(nullable: false, maxLength: 1000, storeType: "nvarchar"));
            AddColumn("dbo.maidchecklistforprescribedmedication", "Signature", c => c.String(nullable: false, maxLength: 1000, storeType: "nvarchar"));
        }
        
        /// <summary>
        /// Drops the same thirty-seven columns in exact reverse order of Up, which discards any
        /// data stored in them. The table itself and columns from earlier migrations are left in
        /// place. Any column added to Up must also be dropped here; otherwise rolling back leaves
        /// it behind, and running Up again would try to add a column that already exists.
        /// </summary>
        public override void Down()
        {
            DropColumn("dbo.maidchecklistforprescribedmedication", "Signature");
            DropColumn("dbo.maidchecklistforprescribedmedication", "DateCompleted");
            DropColumn("dbo.maidchecklistforprescribedmedication", "RoleOfPersonFillingOutForm");
            DropColumn("dbo.maidchecklistforprescribedmedication", "NameOfPersonFillingOutForm");
            DropColumn("dbo.maidchecklistforprescribedmedication", "CLConsultingAssessorIsLicensedInProvinceOfNewBrunswickNo");
            DropColumn("dbo.maidchecklistforprescribedmedication", "CLConsultingAssessorIsLicensedInProvinceOfNewBrunswickYes");
            DropColumn("dbo.maidchecklistforprescribedmedication", "CLSecondAssessorIsLicensedInProvinceOfNewBrunswickNo");
            DropColumn("dbo.maidchecklistforprescribedmedication", "CLSecondAssessorIsLicensedInProvinceOfNewBrunswickYes");
            DropColumn("dbo.maidchecklistforprescribedmedication", "CLFirstAssessorIsLicensedInProvinceOfNewBrunswickNo");
            DropColumn("dbo.maidchecklistforprescribedmedication", "CLFirstAssessorIsLicensedInProvinceOfNewBrunswickYes");
            DropColumn("dbo.maidchecklistforprescribedmedication", "CLAdvancedConsentForSelfAdministratorPresentNo");
            DropColumn("dbo.maidchecklistforprescribedmedication", "CLAdvancedConsentForSelfAdministratorPresentYes");
            DropColumn("dbo.maidchecklistforprescribedmedication", "CLWaiverOfFinalConsentPresentNo");
            DropColumn("dbo.maidchecklistforprescribedmedication", "CLWaiverOfFinalConsentPresentYes");
            DropColumn("dbo.maidchecklistforprescribedmedication", "CLPatientConsentFormPresentAndDeclarationOfEligibilityNo");
            DropColumn("dbo.maidchecklistforprescribedmedication", "CLPatientConsentFormPresentAndDeclarationOfEligibilityYes");
            DropColumn("dbo.maidchecklistforprescribedmedication", "CLPatientConsentFormPresentNo");
            DropColumn("dbo.maidchecklistforprescribedmedication", "CLPatientConsentFormPresentYes");
            DropColumn("dbo.maidchecklistforprescribedmedication", "CLDeathNotReasonablyForeseeableAndNoExpertiseNo");
            DropColumn("dbo.maidchecklistforprescribedmedication", "CLDeathNotReasonablyForeseeableAndNoExpertiseYes");
            DropColumn("dbo.maidchecklistforprescribedmedication", "CLDeathNotReasonablyForeseeableNo");
            DropColumn("dbo.maidchecklistforprescribedmedication", "CLDeathNotReasonablyForeseeableYes");
            DropColumn("dbo.maidchecklistforprescribedmedication", "CLAssessmentOfEligibilityFormPresentBySecondAssessorNo");
            DropColumn("dbo.maidchecklistforprescribedmedication", "CLAssessmentOfEligibilityFormPresentBySecondAssessorYes");
            DropColumn("dbo.maidchecklistforprescribedmedication", "CLAssessmentOfEligibilityFormPresentByFirstAssessorNo");
            DropColumn("dbo.maidchecklistforprescribedmedication", "CLAssessmentOfEligibilityFormPresentByFirstAssessorYes");
            DropColumn("dbo.maidchecklistforprescribedmedication", "CLPatientRequestFormPresentNo");
            DropColumn("dbo.maidchecklistforprescribedmedication", "CLPatientRequestFormPresentYes");
            // The person columns go last because Up added them first. No index or key in this
            // migration refers to any of these columns, so the reversed order keeps Down a mirror
            // of Up rather than meeting a database constraint.
            DropColumn("dbo.maidchecklistforprescribedmedication", "ConsultingExpertNurse");
            DropColumn("dbo.maidchecklistforprescribedmedication", "ConsultingExpertPhysician");
            DropColumn("dbo.maidchecklistforprescribedmedication", "ConsultingExpertName");
            DropColumn("dbo.maidchecklistforprescribedmedication", "SecondAssessorNurse");
            DropColumn("dbo.maidchecklistforprescribedmedication", "SecondAssessorPhysician");
            DropColumn("dbo.maidchecklistforprescribedmedication", "SecondAssessorName");
            DropColumn("dbo.maidchecklistforprescribedmedication", "FirstAssessorNurse");
            DropColumn("dbo.maidchecklistforprescribedmedication", "FirstAssessorPhysician");
            DropColumn("dbo.maidchecklistforprescribedmedication", "FirstAssessorName");
        }
    }
}

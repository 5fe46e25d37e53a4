/*
 * Adds twelve boolean columns, all with names ending in NA, to the
 * maidchecklistforprescribedmedication table in Up, and drops the same twelve in Down. Entity
 * Framework decides whether to run Up or Down by where this migration's Id falls among the other
 * migrations. It reads the target model for this step from the resources tied to the class. No
 * data is copied or changed; only the table's shape changes.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class MAIDChecklistUpdate : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// The lookup is keyed by this class's type, so the resource file has to carry the class's
        /// own full name; Target reads its "Target" entry from here.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(MAIDChecklistUpdate));

        /// <summary>
        /// Each AddColumn is its own schema change on the same table, and nullable: false means
        /// none of the twelve columns accepts NULL, so every row written to this table must carry a
        /// value for each of them.
        /// </summary>
        public override void Up()
        {
            AddColumn(
                "dbo.maidchecklistforprescribedmedication",
                "CLPatientRequestFormPresentNA",
                x => x.Boolean(nullable: false));
            AddColumn(
                "dbo.maidchecklistforprescribedmedication",
                "CLAssessmentOfEligibilityFormPresentByFirstAssessorNA",
                x => x.Boolean(nullable: false));
            AddColumn(
                "dbo.maidchecklistforprescribedmedication",
                "CLAssessmentOfEligibilityFormPresentBySecondAssessorNA",
                x => x.Boolean(nullable: false));
            AddColumn(
                "dbo.maidchecklistforprescribedmedication",
                "CLDeathNotReasonablyForeseeableNA",
                x => x.Boolean(nullable: false));
            AddColumn(
                "dbo.maidchecklistforprescribedmedication",
                "CLDeathNotReasonablyForeseeableAndNoExpertiseNA",
                x => x.Boolean(nullable: false));
            AddColumn(
                "dbo.maidchecklistforprescribedmedication",
                "CLPatientConsentFormPresentNA",
                x => x.Boolean(nullable: false));
            AddColumn(
                "dbo.maidchecklistforprescribedmedication",
                "CLPatientConsentFormPresentAndDeclarationOfEligibilityNA",
                x => x.Boolean(nullable: false));
            AddColumn(
                "dbo.maidchecklistforprescribedmedication",
                "CLWaiverOfFinalConsentPresentNA",
                x => x.Boolean(nullable: false));
            AddColumn(
                "dbo.maidchecklistforprescribedmedication",
                "CLAdvancedConsentForSelfAdministratorPresentNA",
                x => x.Boolean(nullable: false));
            AddColumn(
                "dbo.maidchecklistforprescribedmedication",
                "CLFirstAssessorIsLicensedInProvinceOfNewBrunswickNA",
                x => x.Boolean(nullable: false));
            AddColumn(
                "dbo.maidchecklistforprescribedmedication",
                "CLSecondAssessorIsLicensedInProvinceOfNewBrunswickNA",
                x => x.Boolean(nullable: false));
            AddColumn(
                "dbo.maidchecklistforprescribedmedication",
                "CLConsultingAssessorIsLicensedInProvinceOfNewBrunswickNA",
                x => x.Boolean(nullable: false));
        }
        
        /// <summary>
        /// Drops exactly the twelve columns that Up adds, listed in reverse so the last column
        /// added is the first one removed; any values stored in them are lost.
        /// </summary>
        public override void Down()
        {
            DropColumn(
                "dbo.maidchecklistforprescribedmedication",
                "CLConsultingAssessorIsLicensedInProvinceOfNewBrunswickNA");
            DropColumn(
                "dbo.maidchecklistforprescribedmedication",
                "CLSecondAssessorIsLicensedInProvinceOfNewBrunswickNA");
            DropColumn(
                "dbo.maidchecklistforprescribedmedication",
                "CLFirstAssessorIsLicensedInProvinceOfNewBrunswickNA");
            DropColumn(
                "dbo.maidchecklistforprescribedmedication",
                "CLAdvancedConsentForSelfAdministratorPresentNA");
            DropColumn(
                "dbo.maidchecklistforprescribedmedication",
                "CLWaiverOfFinalConsentPresentNA");
            DropColumn(
                "dbo.maidchecklistforprescribedmedication",
                "CLPatientConsentFormPresentAndDeclarationOfEligibilityNA");
            DropColumn(
                "dbo.maidchecklistforprescribedmedication",
                "CLPatientConsentFormPresentNA");
            DropColumn(
                "dbo.maidchecklistforprescribedmedication",
                "CLDeathNotReasonablyForeseeableAndNoExpertiseNA");
            DropColumn(
                "dbo.maidchecklistforprescribedmedication",
                "CLDeathNotReasonablyForeseeableNA");
            DropColumn(
                "dbo.maidchecklistforprescribedmedication",
                "CLAssessmentOfEligibilityFormPresentBySecondAssessorNA");
            DropColumn(
                "dbo.maidchecklistforprescribedmedication",
                "CLAssessmentOfEligibilityFormPresentByFirstAssessorNA");
            DropColumn(
                "dbo.maidchecklistforprescribedmedication",
                "CLPatientRequestFormPresentNA");
        }

        /// <summary>
        /// Entity Framework orders migrations by this Id, whose leading digits form a timestamp,
        /// and records it in the migrations history once applied; changing it makes an applied
        /// migration look new.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "202312011900035_MAIDChecklistUpdate"; }
        }
        
        /// <summary>
        /// Returning null supplies no source model for this migration.
        /// </summary>
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        /// <summary>
        /// Reads the "Target" string from the resources loaded above; if that key is absent,
        /// GetString returns null.
        /// </summary>
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}

/*
 * Reshapes the Admins table as an Entity Framework 6 code-first migration: the single IsAdmin flag
 * becomes IsSuperAdmin, and role flags plus per-screen title and permission columns are added. The
 * migration runner reads the class through IMigrationMetadata for its Id and stored model
 * snapshot, then calls Up, which issues its schema and SQL steps in the order written. The one
 * data step, copying IsAdmin into IsSuperAdmin, has to sit between adding the new column and
 * dropping the old one.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
 
namespace SecondOpinion.Migrations
{
    public sealed class BRISATRA : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// The ResourceManager looks up the embedded resources named after this class's full type
        /// name; in this class it is read only by the Target property.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(BRISATRA));

        /// <summary>
        /// The runner records this Id in its migration history table and orders migrations by it,
        /// so changing the string makes the migration look new and unapplied.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "202212150013531_BRISATRA"; }
        }

        /// <summary>
        /// A null Source means no source model snapshot is stored for this migration; only Target
        /// is supplied.
        /// </summary>
        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            // Returns the stored model snapshot kept as the "Target" resource; the migrations
            // tooling compares it with the current model to detect pending model changes.
            get { return Resources.GetString("Target"); }
        }

        /// <summary>
        /// Each AddColumn, DropColumn and Sql call is queued as an operation, and the operations
        /// run against the database in the order they appear here.
        /// </summary>
        public override void Up()
        {
            // MySQL fills a NOT NULL flag added to existing rows with its implicit 0. Every
            // existing admin therefore starts with the other roles and screen permissions off until
            // they are set.
            AddColumn("dbo.Admins", "IsSuperAdmin", c => c.Boolean(nullable: false));
            // Runs after IsSuperAdmin is added, so whatever IsAdmin held is copied onto it first.
            Sql("UPDATE `Admins` SET `IsSuperAdmin` = `IsAdmin`");
            // Dropping only after the UPDATE keeps the old flag's values; if this line ran before
            // the copy, every admin would lose its former admin status.
            DropColumn("dbo.Admins", "IsAdmin");
            // These role flags start out false for existing rows, so of the role flags only
            // IsSuperAdmin carries over anything from the previous schema.
            AddColumn("dbo.Admins", "IsReportAdmin", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "IsPaymentAdmin", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "IsAlgorithmAdmin", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "IsMasterAdmin", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "IsJobAdmin", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "IsAccessAdmin", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "IsAMAdmin", c => c.Boolean(nullable: false));
            // Each screen gets one Title column plus a Boolean per action, for example
            // DocMissingCodes has Add, Edit, View and Delete. The title columns pass no nullable
            // setting, so they are left nullable and existing rows get NULL; unicode: false gives
            // them a non-Unicode string type.
            AddColumn("dbo.Admins", "DocMissingCodesTitle", c => c.String(unicode: false));
            AddColumn("dbo.Admins", "DocMissingCodesAdd", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "DocMissingCodesEdit", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "DocMissingCodesView", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "DocMissingCodesDelete", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "AcceptedIcdTitle", c => c.String(unicode: false));
            AddColumn("dbo.Admins", "AcceptedIcdAdd", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "AcceptedIcdEdit", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "AcceptedIcdDelete", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "AcceptedIcdUploadCSV", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "AcceptedIcdView", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "DoctorPriceTitle", c => c.String(unicode: false));
            AddColumn("dbo.Admins", "DoctorPriceAdd", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "DoctorPriceEdit", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "DoctorPriceDelete", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "DoctorPriceView", c => c.Boolean(nullable: false));
            // Screens differ in their action set: HealthSummary has Edit, ExportXML and View but
            // no Add or Delete, so code reading these flags cannot assume every screen has every
            // action.
            AddColumn("dbo.Admins", "HealthSummaryTitle", c => c.String(unicode: false));
            AddColumn("dbo.Admins", "HealthSummaryEdit", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "HealthSummaryExportXML", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "HealthSummaryView", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "IcdAssistantTitle", c => c.String(unicode: false));
            AddColumn("dbo.Admins", "IcdAssistantView", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "IcdDifferenceTitle", c => c.String(unicode: false));
            AddColumn("dbo.Admins", "IcdDifferenceView", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "ImageUploadTitle", c => c.String(unicode: false));
            AddColumn("dbo.Admins", "ImageUploadView", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "UnverifiedTitle", c => c.String(unicode: false));
            AddColumn("dbo.Admins", "UnverifiedCanAccept", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "UnverifiedCanReject", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "UnverifiedView", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "VerifiedTitle", c => c.String(unicode: false));
            AddColumn("dbo.Admins", "VerifiedView", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "AppVersionTitle", c => c.String(unicode: false));
            AddColumn("dbo.Admins", "AppVersionAdd", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "AppVersionEdit", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "AppVersionView", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "AppNumbersTitle", c => c.String(unicode: false));
            AddColumn("dbo.Admins", "AppNumbersView", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "CreateCouponTitle", c => c.String(unicode: false));
            AddColumn("dbo.Admins", "CreateCouponAdd", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "CreateCouponEdit", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "CreateCouponView", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "EnableCouponTitle", c => c.String(unicode: false));
            AddColumn("dbo.Admins", "EnableCouponAdd", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "EnableCouponEdit", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "EnableCouponView", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "RefundRequestTitle", c => c.String(unicode: false));
            AddColumn("dbo.Admins", "RefundRequestView", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "SavedCardTitle", c => c.String(unicode: false));
            AddColumn("dbo.Admins", "SavedCardView", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "ServicePriceTitle", c => c.String(unicode: false));
            AddColumn("dbo.Admins", "ServicePriceAdd", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "ServicePriceEdit", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "ServicePriceDelete", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "ServicePriceView", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "TranceTrackerTitle", c => c.String(unicode: false));
            AddColumn("dbo.Admins", "TranceTrackerView", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "SettingsTitle", c => c.String(unicode: false));
            AddColumn("dbo.Admins", "SettingsEdit", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "SettingsView", c => c.Boolean(nullable: false));
            // The Am-prefixed screens, like several others here, get only a View flag beside their
            // title.
            AddColumn("dbo.Admins", "AmAppTitle", c => c.String(unicode: false));
            AddColumn("dbo.Admins", "AmAppView", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "AmReportTitle", c => c.String(unicode: false));
            AddColumn("dbo.Admins", "AmReportView", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "AmPaymentTitle", c => c.String(unicode: false));
            AddColumn("dbo.Admins", "AmPaymentView", c => c.Boolean(nullable: false));
            AddColumn("dbo.Admins", "AmAlgorithmTitle", c => c.String(unicode: false));
            AddColumn("dbo.Admins", "AmAlgorithmView", c => c.Boolean(nullable: false));
            // This flag is not tied to a Title column like the screen groups above, and like the
            // other new Boolean columns it begins false for existing admins.
            AddColumn("dbo.Admins", "UnverifiedICDQueueAccept", c => c.Boolean(nullable: false));
        }
         
        /// <summary>
        /// Down has no steps, so rolling back past this migration leaves the Admins table as Up
        /// left it.
        /// </summary>
        public override void Down()
        {
        }
    }
}

/*
 * Replaces the two timestamp columns CreatedDt and UpdatedDt with one QACreatedDt column on each
 * of 17 record tables, as an Entity Framework 6 code-based migration. Up adds the new column to
 * every table first and then drops both old columns, and Down does the same in mirror image. The
 * other partial declaration of the class supplies the migration Id and the stored target model
 * through IMigrationMetadata, which the migrator uses to place this step in sequence and to
 * compare models. No values are copied between old and new columns, so any timestamps held in
 * CreatedDt or UpdatedDt are gone after Up runs.
 */
namespace DalneTra.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class BaseQAFixes : DbMigration
    {
        /// <summary>
        /// Queues schema operations rather than running SQL directly; the migrator turns them into
        /// statements for the configured provider when this migration is applied.
        /// </summary>
        public override void Up()
        {
            // Each new column is a non-nullable DateTime with no defaultValue passed here, so the
            // value that existing rows receive is left to the provider's SQL generator rather than
            // set by this migration.
            AddColumn("dbo.registration", "QACreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.information", "QACreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.socialhistory", "QACreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.medicalhistory", "QACreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.developmentalhistory", "QACreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.reviewofsystem", "QACreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.femalegenitalexam", "QACreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.physicalexam", "QACreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.anogenitalexam", "QACreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.patientcareplan", "QACreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.childinterview", "QACreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.incidentinfo", "QACreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.anorectalexam", "QACreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.malegenitalexam", "QACreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.genitalexamassessment", "QACreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.planofcarealternative", "QACreatedDt", c => c.DateTime(nullable: false));
            // The same AddColumn call is repeated once per table; any table added to this list
            // also needs matching DropColumn lines below and matching reversal lines in Down.
            AddColumn("dbo.dischargeinfoalternative", "QACreatedDt", c => c.DateTime(nullable: false));
            // The drops run only after all 17 additions, so each table gains QACreatedDt before
            // losing its old columns, and the data in CreatedDt and UpdatedDt is discarded here
            // rather than moved into the new column.
            DropColumn("dbo.registration", "CreatedDt");
            DropColumn("dbo.registration", "UpdatedDt");
            DropColumn("dbo.information", "CreatedDt");
            DropColumn("dbo.information", "UpdatedDt");
            DropColumn("dbo.socialhistory", "CreatedDt");
            DropColumn("dbo.socialhistory", "UpdatedDt");
            DropColumn("dbo.medicalhistory", "CreatedDt");
            DropColumn("dbo.medicalhistory", "UpdatedDt");
            DropColumn("dbo.developmentalhistory", "CreatedDt");
            DropColumn("dbo.developmentalhistory", "UpdatedDt");
            DropColumn("dbo.reviewofsystem", "CreatedDt");
            DropColumn("dbo.reviewofsystem", "UpdatedDt");
            DropColumn("dbo.femalegenitalexam", "CreatedDt");
            DropColumn("dbo.femalegenitalexam", "UpdatedDt");
            DropColumn("dbo.physicalexam", "CreatedDt");
            DropColumn("dbo.physicalexam", "UpdatedDt");
            DropColumn("dbo.anogenitalexam", "CreatedDt");
            DropColumn("dbo.anogenitalexam", "UpdatedDt");
            DropColumn("dbo.patientcareplan", "CreatedDt");
            DropColumn("dbo.patientcareplan", "UpdatedDt");
            DropColumn("dbo.childinterview", "CreatedDt");
            DropColumn("dbo.childinterview", "UpdatedDt");
            DropColumn("dbo.incidentinfo", "CreatedDt");
            DropColumn("dbo.incidentinfo", "UpdatedDt");
            DropColumn("dbo.anorectalexam", "CreatedDt");
            DropColumn("dbo.anorectalexam", "UpdatedDt");
            DropColumn("dbo.malegenitalexam", "CreatedDt");
            DropColumn("dbo.malegenitalexam", "UpdatedDt");
            DropColumn("dbo.genitalexamassessment", "CreatedDt");
            DropColumn("dbo.genitalexamassessment", "UpdatedDt");
            DropColumn("dbo.planofcarealternative", "CreatedDt");
            DropColumn("dbo.planofcarealternative", "UpdatedDt");
            DropColumn("dbo.dischargeinfoalternative", "CreatedDt");
            // After this line, each of the 17 tables holds QACreatedDt and no CreatedDt or
            // UpdatedDt.
            DropColumn("dbo.dischargeinfoalternative", "UpdatedDt");
        }
        
        /// <summary>
        /// Reverses Up by restoring the old column pair on every table and then removing
        /// QACreatedDt, which brings the schema back but not any values dropped by Up.
        /// </summary>
        public override void Down()
        {
            // Tables are walked in the reverse of Up's order, and within each table UpdatedDt is
            // added before CreatedDt, mirroring the drop order in Up step by step.
            AddColumn("dbo.dischargeinfoalternative", "UpdatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.dischargeinfoalternative", "CreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.planofcarealternative", "UpdatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.planofcarealternative", "CreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.genitalexamassessment", "UpdatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.genitalexamassessment", "CreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.malegenitalexam", "UpdatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.malegenitalexam", "CreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.anorectalexam", "UpdatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.anorectalexam", "CreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.incidentinfo", "UpdatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.incidentinfo", "CreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.childinterview", "UpdatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.childinterview", "CreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.patientcareplan", "UpdatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.patientcareplan", "CreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.anogenitalexam", "UpdatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.anogenitalexam", "CreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.physicalexam", "UpdatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.physicalexam", "CreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.femalegenitalexam", "UpdatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.femalegenitalexam", "CreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.reviewofsystem", "UpdatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.reviewofsystem", "CreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.developmentalhistory", "UpdatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.developmentalhistory", "CreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.medicalhistory", "UpdatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.medicalhistory", "CreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.socialhistory", "UpdatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.socialhistory", "CreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.information", "UpdatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.information", "CreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.registration", "UpdatedDt", c => c.DateTime(nullable: false));
            // The restored CreatedDt and UpdatedDt columns are non-nullable with no default given
            // here, so rows that existed while Up was in effect get whatever value the provider
            // supplies, not their earlier timestamps.
            AddColumn("dbo.registration", "CreatedDt", c => c.DateTime(nullable: false));
            // QACreatedDt is dropped only after the old columns are back, keeping at least one
            // timestamp column on each table at every step; its contents are not copied into
            // CreatedDt or UpdatedDt.
            DropColumn("dbo.dischargeinfoalternative", "QACreatedDt");
            DropColumn("dbo.planofcarealternative", "QACreatedDt");
            DropColumn("dbo.genitalexamassessment", "QACreatedDt");
            DropColumn("dbo.malegenitalexam", "QACreatedDt");
            DropColumn("dbo.anorectalexam", "QACreatedDt");
            DropColumn("dbo.incidentinfo", "QACreatedDt");
            DropColumn("dbo.childinterview", "QACreatedDt");
            DropColumn("dbo.patientcareplan", "QACreatedDt");
            DropColumn("dbo.anogenitalexam", "QACreatedDt");
            DropColumn("dbo.physicalexam", "QACreatedDt");
            DropColumn("dbo.femalegenitalexam", "QACreatedDt");
            DropColumn("dbo.reviewofsystem", "QACreatedDt");
            DropColumn("dbo.developmentalhistory", "QACreatedDt");
            DropColumn("dbo.medicalhistory", "QACreatedDt");
            DropColumn("dbo.socialhistory", "QACreatedDt");
            DropColumn("dbo.information", "QACreatedDt");
            // When Down finishes, the 17 tables have the same timestamp columns they had before
            // Up, and QACreatedDt no longer exists on any of them.
            DropColumn("dbo.registration", "QACreatedDt");
        }
    }
}

/*
 * Converts eleven day/month/year text dates in MAIDIntakeForm into DATETIME values with raw MySQL
 * statements: backtick quoting, REGEXP, STR_TO_DATE and ALTER … CHANGE. Up works phase by phase,
 * and each phase covers all eleven columns before the next starts, because each phase reads a
 * column the previous one created. Down does not use raw SQL. It calls EF's AlterColumn to turn
 * the same eleven columns back into required strings. EF finds and orders the class through its
 * IMigrationMetadata members, which supply an identifier and a model snapshot read from the
 * class's resources.
 */
namespace MiteRen.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    /// <summary>
    /// Hand-written migration that turns eleven day/month/year text columns of MAIDIntakeForm into
    /// DATETIME columns. Up stages each value through a text copy, a nullable DATETIME and a NOT
    /// NULL DATETIME before swapping names, and the original text stays, renamed with a _text
    /// suffix.
    /// </summary>
    public sealed class MAIDIntakeFormUpdateForDT : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Looks up resources by this class's type, so it reads the resource set named after
        /// MAIDIntakeFormUpdateForDT; Target below is its only use.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(MAIDIntakeFormUpdateForDT));

        /// <summary>
        /// EF records this value in its migration history and orders migrations by it. Once the
        /// migration has been applied to a database, changing the string makes EF treat it as a
        /// different migration.
        /// </summary>
        string IMigrationMetadata.Id
        {
            // The value must match the key EF has already stored for this migration; it is
            // returned as a literal so it never varies at run time.
            get { return "202410231927508_MAIDIntakeFormUpdateForDT"; }
        }

        /// <summary>
        /// Returns null, so no snapshot of the model as it stood before this migration is supplied.
        /// </summary>
        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        /// <summary>
        /// EF takes this as the model state after the migration and compares it with the current
        /// model to find pending model changes.
        /// </summary>
        string IMigrationMetadata.Target
        {
            // Returns whatever the resource named "Target" holds; if that entry is missing, the
            // getter yields null.
            get { return Resources.GetString("Target"); }
        }

        /// <summary>
        /// The phases are: text staging, nullable DATETIME, required DATETIME, then the column swap
        /// and cleanup. Rows whose text does not match the expected pattern get NULL in every
        /// staging column, so they never receive a parsed date. Their original text stays only in
        /// the renamed _text column.
        /// </summary>
        public override void Up()
        {
            // Twenty-five characters is enough for the longest staged value, "YYYY-MM-DD HH:MM:SS"
            // at 19 characters. The new columns start as NULL in every row, and any row the
            // following UPDATEs skip keeps that NULL.
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `DateOfIntake_standard` VARCHAR(25);");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `DateOfReferral_standard` VARCHAR(25);");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `ConfirmedProcedureDateTime_standard` VARCHAR(25);");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `FirstAssessmentDate_standard` VARCHAR(25);");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `SecondAssessmentDate_standard` VARCHAR(25);");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `FinalConsentWaiverDateAgreed_standard` VARCHAR(25);");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `PharmacyDispenseDate_standard` VARCHAR(25);");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `DateOfDiagnosis_standard` VARCHAR(25);");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `DateOfPatientRequestForm_standard` VARCHAR(25);");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `DateOfDeath_standard` VARCHAR(25);");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `DateOfFirstContact_standard` VARCHAR(25);");

            // The pattern takes a one- or two-digit day, a month from 1 to 12 (a leading zero is
            // optional) and a four-digit year that does not start with 0. The value is read day
            // first. For example, '5/3/2023' parses as 5 March 2023 and is stored as '2023-03-05',
            // and '03/05/2023' becomes '2023-05-03'. Empty strings, two-digit years, dashes and
            // stray spaces fail the pattern and leave the staged value NULL.
            Sql(@"UPDATE `MAIDIntakeForm`
            SET `DateOfIntake_standard` = DATE_FORMAT(STR_TO_DATE(`DateOfIntake`, '%d/%m/%Y'), '%Y-%m-%d')
            WHERE `DateOfIntake` REGEXP '^([0-2]?[0-9]|3[01])/(0?[1-9]|1[0-2])/([1-9][0-9]{3})$';");
            Sql(@"UPDATE `MAIDIntakeForm`
            SET `DateOfReferral_standard` = DATE_FORMAT(STR_TO_DATE(`DateOfReferral`, '%d/%m/%Y'), '%Y-%m-%d')
            WHERE `DateOfReferral` REGEXP '^([0-2]?[0-9]|3[01])/(0?[1-9]|1[0-2])/([1-9][0-9]{3})$';");
            // This column alone requires a time after a single space, with a one- or two-digit
            // hour and minute. For example, '05/03/2023 14:30' is staged as '2023-03-05 14:30:00',
            // with the seconds filled in as 00. A value that has a date but no time fails the
            // pattern and stays NULL.
            Sql(@"UPDATE `MAIDIntakeForm`
            SET `ConfirmedProcedureDateTime_standard` = DATE_FORMAT(STR_TO_DATE(`ConfirmedProcedureDateTime`, '%d/%m/%Y %H:%i'), '%Y-%m-%d %H:%i:%s')
            WHERE `ConfirmedProcedureDateTime` REGEXP '^([0-2]?[0-9]|3[01])/(0?[1-9]|1[0-2])/([1-9][0-9]{3}) [0-2]?[0-9]:[0-5]?[0-9]$';");
            Sql(@"UPDATE `MAIDIntakeForm`
            SET `FirstAssessmentDate_standard` = DATE_FORMAT(STR_TO_DATE(`FirstAssessmentDate`, '%d/%m/%Y'), '%Y-%m-%d')
            WHERE `FirstAssessmentDate` REGEXP '^([0-2]?[0-9]|3[01])/(0?[1-9]|1[0-2])/([1-9][0-9]{3})$';");
            Sql(@"UPDATE `MAIDIntakeForm`
            SET `SecondAssessmentDate_standard` = DATE_FORMAT(STR_TO_DATE(`SecondAssessmentDate`, '%d/%m/%Y'), '%Y-%m-%d')
            WHERE `SecondAssessmentDate` REGEXP '^([0-2]?[0-9]|3[01])/(0?[1-9]|1[0-2])/([1-9][0-9]{3})$';");
            Sql(@"UPDATE `MAIDIntakeForm`
            SET `FinalConsentWaiverDateAgreed_standard` = DATE_FORMAT(STR_TO_DATE(`FinalConsentWaiverDateAgreed`, '%d/%m/%Y'), '%Y-%m-%d')
            WHERE `FinalConsentWaiverDateAgreed` REGEXP '^([0-2]?[0-9]|3[01])/(0?[1-9]|1[0-2])/([1-9][0-9]{3})$';");
            Sql(@"UPDATE `MAIDIntakeForm`
            SET `PharmacyDispenseDate_standard` = DATE_FORMAT(STR_TO_DATE(`PharmacyDispenseDate`, '%d/%m/%Y'), '%Y-%m-%d')
            WHERE `PharmacyDispenseDate` REGEXP '^([0-2]?[0-9]|3[01])/(0?[1-9]|1[0-2])/([1-9][0-9]{3})$';");
            Sql(@"UPDATE `MAIDIntakeForm`
            SET `DateOfDiagnosis_standard` = DATE_FORMAT(STR_TO_DATE(`DateOfDiagnosis`, '%d/%m/%Y'), '%Y-%m-%d')
            WHERE `DateOfDiagnosis` REGEXP '^([0-2]?[0-9]|3[01])/(0?[1-9]|1[0-2])/([1-9][0-9]{3})$';");
            Sql(@"UPDATE `MAIDIntakeForm`
            SET `DateOfPatientRequestForm_standard` = DATE_FORMAT(STR_TO_DATE(`DateOfPatientRequestForm`, '%d/%m/%Y'), '%Y-%m-%d')
            WHERE `DateOfPatientRequestForm` REGEXP '^([0-2]?[0-9]|3[01])/(0?[1-9]|1[0-2])/([1-9][0-9]{3})$';");
            Sql(@"UPDATE `MAIDIntakeForm`
            SET `DateOfDeath_standard` = DATE_FORMAT(STR_TO_DATE(`DateOfDeath`, '%d/%m/%Y'), '%Y-%m-%d')
            WHERE `DateOfDeath` REGEXP '^([0-2]?[0-9]|3[01])/(0?[1-9]|1[0-2])/([1-9][0-9]{3})$';");
            Sql(@"UPDATE `MAIDIntakeForm`
            SET `DateOfFirstContact_standard` = DATE_FORMAT(STR_TO_DATE(`DateOfFirstContact`, '%d/%m/%Y'), '%Y-%m-%d')
            WHERE `DateOfFirstContact` REGEXP '^([0-2]?[0-9]|3[01])/(0?[1-9]|1[0-2])/([1-9][0-9]{3})$';");

            // These columns are nullable so that rows without a staged value can hold NULL while
            // the other rows receive a parsed DATETIME.
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `DateOfIntake_temp` DATETIME;");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `DateOfReferral_temp` DATETIME;");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `ConfirmedProcedureDateTime_temp` DATETIME;");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `FirstAssessmentDate_temp` DATETIME;");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `SecondAssessmentDate_temp` DATETIME;");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `FinalConsentWaiverDateAgreed_temp` DATETIME;");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `PharmacyDispenseDate_temp` DATETIME;");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `DateOfDiagnosis_temp` DATETIME;");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `DateOfPatientRequestForm_temp` DATETIME;");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `DateOfDeath_temp` DATETIME;");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `DateOfFirstContact_temp` DATETIME;");

            // Parses the ISO text produced above back into a DATETIME. For example, '2023-03-05'
            // becomes 2023-03-05 00:00:00. The WHERE clause skips NULL staged values, so those
            // rows keep NULL here as well.
            Sql(@"UPDATE `MAIDIntakeForm`
            SET `DateOfIntake_temp` = STR_TO_DATE(`DateOfIntake_standard`, '%Y-%m-%d')
            WHERE `DateOfIntake_standard` IS NOT NULL;");
            Sql(@"UPDATE `MAIDIntakeForm`
            SET `DateOfReferral_temp` = STR_TO_DATE(`DateOfReferral_standard`, '%Y-%m-%d')
            WHERE `DateOfReferral_standard` IS NOT NULL;");
            // Uses the full date-and-time format so that hours and minutes carry over. The other
            // ten columns are parsed as dates only, so their time part is midnight.
            Sql(@"UPDATE `MAIDIntakeForm`
            SET `ConfirmedProcedureDateTime_temp` = STR_TO_DATE(`ConfirmedProcedureDateTime_standard`, '%Y-%m-%d %H:%i:%s')
            WHERE `ConfirmedProcedureDateTime_standard` IS NOT NULL;");
            Sql(@"UPDATE `MAIDIntakeForm`
            SET `FirstAssessmentDate_temp` = STR_TO_DATE(`FirstAssessmentDate_standard`, '%Y-%m-%d')
            WHERE `FirstAssessmentDate_standard` IS NOT NULL;");
            Sql(@"UPDATE `MAIDIntakeForm`
            SET `SecondAssessmentDate_temp` = STR_TO_DATE(`SecondAssessmentDate_standard`, '%Y-%m-%d')
            WHERE `SecondAssessmentDate_standard` IS NOT NULL;");
            Sql(@"UPDATE `MAIDIntakeForm`
            SET `FinalConsentWaiverDateAgreed_temp` = STR_TO_DATE(`FinalConsentWaiverDateAgreed_standard`, '%Y-%m-%d')
            WHERE `FinalConsentWaiverDateAgreed_standard` IS NOT NULL;");
            Sql(@"UPDATE `MAIDIntakeForm`
            SET `PharmacyDispenseDate_temp` = STR_TO_DATE(`PharmacyDispenseDate_standard`, '%Y-%m-%d')
            WHERE `PharmacyDispenseDate_standard` IS NOT NULL;");
            Sql(@"UPDATE `MAIDIntakeForm`
            SET `DateOfDiagnosis_temp` = STR_TO_DATE(`DateOfDiagnosis_standard`, '%Y-%m-%d')
            WHERE `DateOfDiagnosis_standard` IS NOT NULL;");
            Sql(@"UPDATE `MAIDIntakeForm`
            SET `DateOfPatientRequestForm_temp` = STR_TO_DATE(`DateOfPatientRequestForm_standard`, '%Y-%m-%d')
            WHERE `DateOfPatientRequestForm_standard` IS NOT NULL;");
            Sql(@"UPDATE `MAIDIntakeForm`
            SET `DateOfDeath_temp` = STR_TO_DATE(`DateOfDeath_standard`, '%Y-%m-%d')
            WHERE `DateOfDeath_standard` IS NOT NULL;");
            Sql(@"UPDATE `MAIDIntakeForm`
            SET `DateOfFirstContact_temp` = STR_TO_DATE(`DateOfFirstContact_standard`, '%Y-%m-%d')
            WHERE `DateOfFirstContact_standard` IS NOT NULL;");

            // These NOT NULL columns are added without a DEFAULT clause. The value existing rows
            // hold right after the ADD therefore comes from the server's rules for a required
            // DATETIME, not from this code.
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `DateOfIntake_new` DATETIME NOT NULL;");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `DateOfReferral_new` DATETIME NOT NULL;");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `ConfirmedProcedureDateTime_new` DATETIME NOT NULL;");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `FirstAssessmentDate_new` DATETIME NOT NULL;");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `SecondAssessmentDate_new` DATETIME NOT NULL;");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `FinalConsentWaiverDateAgreed_new` DATETIME NOT NULL;");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `PharmacyDispenseDate_new` DATETIME NOT NULL;");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `DateOfDiagnosis_new` DATETIME NOT NULL;");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `DateOfPatientRequestForm_new` DATETIME NOT NULL;");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `DateOfDeath_new` DATETIME NOT NULL;");
            Sql("ALTER TABLE `MAIDIntakeForm` ADD `DateOfFirstContact_new` DATETIME NOT NULL;");

            // Only rows with a parsed value are copied. Every other row keeps the value its _new
            // column received when the column was added. Its text survives in the _text column
            // after the renames below.
            Sql("UPDATE `MAIDIntakeForm` SET `DateOfIntake_new` = `DateOfIntake_temp` WHERE `DateOfIntake_temp` IS NOT NULL;");
            Sql("UPDATE `MAIDIntakeForm` SET `DateOfReferral_new` = `DateOfReferral_temp` WHERE `DateOfReferral_temp` IS NOT NULL;");
            Sql("UPDATE `MAIDIntakeForm` SET `ConfirmedProcedureDateTime_new` = `ConfirmedProcedureDateTime_temp` WHERE `ConfirmedProcedureDateTime_temp` IS NOT NULL;");
            Sql("UPDATE `MAIDIntakeForm` SET `FirstAssessmentDate_new` = `FirstAssessmentDate_temp` WHERE `FirstAssessmentDate_temp` IS NOT NULL;");
            Sql("UPDATE `MAIDIntakeForm` SET `SecondAssessmentDate_new` = `SecondAssessmentDate_temp` WHERE `SecondAssessmentDate_temp` IS NOT NULL;");
            Sql("UPDATE `MAIDIntakeForm` SET `FinalConsentWaiverDateAgreed_new` = `FinalConsentWaiverDateAgreed_temp` WHERE `FinalConsentWaiverDateAgreed_temp` IS NOT NULL;");
            Sql("UPDATE `MAIDIntakeForm` SET `PharmacyDispenseDate_new` = `PharmacyDispenseDate_temp` WHERE `PharmacyDispenseDate_temp` IS NOT NULL;");
            Sql("UPDATE `MAIDIntakeForm` SET `DateOfDiagnosis_new` = `DateOfDiagnosis_temp` WHERE `DateOfDiagnosis_temp` IS NOT NULL;");
            Sql("UPDATE `MAIDIntakeForm` SET `DateOfPatientRequestForm_new` = `DateOfPatientRequestForm_temp` WHERE `DateOfPatientRequestForm_temp` IS NOT NULL;");
            Sql("UPDATE `MAIDIntakeForm` SET `DateOfDeath_new` = `DateOfDeath_temp` WHERE `DateOfDeath_temp` IS NOT NULL;");
            Sql("UPDATE `MAIDIntakeForm` SET `DateOfFirstContact_new` = `DateOfFirstContact_temp` WHERE `DateOfFirstContact_temp` IS NOT NULL;");

            // The old text column is renamed to _text before CHANGE renames the _new column, because
            // the two would otherwise share a name. It keeps the original text of every row, so a
            // value the pattern did not convert is not lost.
            Sql("ALTER TABLE `MAIDIntakeForm` CHANGE `DateOfIntake` `DateOfIntake_text` VARCHAR(100);");
            // MySQL's CHANGE requires the full column definition, so the type and NOT NULL are
            // restated here. If they were left out, the renamed column would not keep the
            // definition of the _new column. Each pair of renames finishes before the next
            // column's pair begins.
            Sql("ALTER TABLE `MAIDIntakeForm` CHANGE `DateOfIntake_new` `DateOfIntake` DATETIME NOT NULL;");
            Sql("ALTER TABLE `MAIDIntakeForm` CHANGE `DateOfReferral` `DateOfReferral_text` VARCHAR(100);");
            Sql("ALTER TABLE `MAIDIntakeForm` CHANGE `DateOfReferral_new` `DateOfReferral` DATETIME NOT NULL;");
            Sql("ALTER TABLE `MAIDIntakeForm` CHANGE `ConfirmedProcedureDateTime` `ConfirmedProcedureDateTime_text` VARCHAR(100);");
            Sql("ALTER TABLE `MAIDIntakeForm` CHANGE `ConfirmedProcedureDateTime_new` `ConfirmedProcedureDateTime` DATETIME NOT NULL;");
            Sql("ALTER TABLE `MAIDIntakeForm` CHANGE `FirstAssessmentDate` `FirstAssessmentDate_text` VARCHAR(100);");
            Sql("ALTER TABLE `MAIDIntakeForm` CHANGE `FirstAssessmentDate_new` `FirstAssessmentDate` DATETIME NOT NULL;");
            Sql("ALTER TABLE `MAIDIntakeForm` CHANGE `SecondAssessmentDate` `SecondAssessmentDate_text` VARCHAR(100);");
            Sql("ALTER TABLE `MAIDIntakeForm` CHANGE `SecondAssessmentDate_new` `SecondAssessmentDate` DATETIME NOT NULL;");
            Sql("ALTER TABLE `MAIDIntakeForm` CHANGE `FinalConsentWaiverDateAgreed` `FinalConsentWaiverDateAgreed_text` VARCHAR(100);");
            Sql("ALTER TABLE `MAIDIntakeForm` CHANGE `FinalConsentWaiverDateAgreed_new` `FinalConsentWaiverDateAgreed` DATETIME NOT NULL;");
            Sql("ALTER TABLE `MAIDIntakeForm` CHANGE `PharmacyDispenseDate` `PharmacyDispenseDate_text` VARCHAR(100);");
            Sql("ALTER TABLE `MAIDIntakeForm` CHANGE `PharmacyDispenseDate_new` `PharmacyDispenseDate` DATETIME NOT NULL;");
            Sql("ALTER TABLE `MAIDIntakeForm` CHANGE `DateOfDiagnosis` `DateOfDiagnosis_text` VARCHAR(100);");
            Sql("ALTER TABLE `MAIDIntakeForm` CHANGE `DateOfDiagnosis_new` `DateOfDiagnosis` DATETIME NOT NULL;");
            Sql("ALTER TABLE `MAIDIntakeForm` CHANGE `DateOfPatientRequestForm` `DateOfPatientRequestForm_text` VARCHAR(100);");
            Sql("ALTER TABLE `MAIDIntakeForm` CHANGE `DateOfPatientRequestForm_new` `DateOfPatientRequestForm` DATETIME NOT NULL;");
            Sql("ALTER TABLE `MAIDIntakeForm` CHANGE `DateOfDeath` `DateOfDeath_text` VARCHAR(100);");
            Sql("ALTER TABLE `MAIDIntakeForm` CHANGE `DateOfDeath_new` `DateOfDeath` DATETIME NOT NULL;");
            Sql("ALTER TABLE `MAIDIntakeForm` CHANGE `DateOfFirstContact` `DateOfFirstContact_text` VARCHAR(100);");
            Sql("ALTER TABLE `MAIDIntakeForm` CHANGE `DateOfFirstContact_new` `DateOfFirstContact` DATETIME NOT NULL;");

            // The _temp columns are dropped only after the renames, since the swap no longer needs
            // them. The _standard and _text columns are not dropped and remain in the table after
            // Up.
            Sql("ALTER TABLE `MAIDIntakeForm` DROP COLUMN `DateOfIntake_temp`;");
            Sql("ALTER TABLE `MAIDIntakeForm` DROP COLUMN `DateOfReferral_temp`;");
            Sql("ALTER TABLE `MAIDIntakeForm` DROP COLUMN `ConfirmedProcedureDateTime_temp`;");
            Sql("ALTER TABLE `MAIDIntakeForm` DROP COLUMN `FirstAssessmentDate_temp`;");
            Sql("ALTER TABLE `MAIDIntakeForm` DROP COLUMN `SecondAssessmentDate_temp`;");
            Sql("ALTER TABLE `MAIDIntakeForm` DROP COLUMN `FinalConsentWaiverDateAgreed_temp`;");
            Sql("ALTER TABLE `MAIDIntakeForm` DROP COLUMN `PharmacyDispenseDate_temp`;");
            Sql("ALTER TABLE `MAIDIntakeForm` DROP COLUMN `DateOfDiagnosis_temp`;");
            Sql("ALTER TABLE `MAIDIntakeForm` DROP COLUMN `DateOfPatientRequestForm_temp`;");
            Sql("ALTER TABLE `MAIDIntakeForm` DROP COLUMN `DateOfDeath_temp`;");
            Sql("ALTER TABLE `MAIDIntakeForm` DROP COLUMN `DateOfFirstContact_temp`;");
        }

        /// <summary>
        /// Works through the columns in the reverse of the order Up used. Down changes only the
        /// types of the eleven renamed columns and leaves the _standard and _text columns in place.
        /// Nothing is copied back from _text, so after Down the string values are whatever the
        /// database produces when it converts the stored DATETIME values to text.
        /// </summary>
        public override void Down()
        {
            // A maximum length of 100 and a required value give the same width that Up gave the
            // _text columns. Each of the eleven calls takes the same shape and differs only in the
            // column name.
            AlterColumn("dbo.maidintakeform", "DateOfFirstContact", c => c.String(nullable: false, maxLength: 100));
            AlterColumn("dbo.maidintakeform", "DateOfDeath", c => c.String(nullable: false, maxLength: 100));
            AlterColumn("dbo.maidintakeform", "DateOfPatientRequestForm", c => c.String(nullable: false, maxLength: 100));
            AlterColumn("dbo.maidintakeform", "DateOfDiagnosis", c => c.String(nullable: false, maxLength: 100));
            AlterColumn("dbo.maidintakeform", "PharmacyDispenseDate", c => c.String(nullable: false, maxLength: 100));
            AlterColumn("dbo.maidintakeform", "FinalConsentWaiverDateAgreed", c => c.String(nullable: false, maxLength: 100));
            AlterColumn("dbo.maidintakeform", "SecondAssessmentDate", c => c.String(nullable: false, maxLength: 100));
            AlterColumn("dbo.maidintakeform", "FirstAssessmentDate", c => c.String(nullable: false, maxLength: 100));
            AlterColumn("dbo.maidintakeform", "ConfirmedProcedureDateTime", c => c.String(nullable: false, maxLength: 100));
            AlterColumn("dbo.maidintakeform", "DateOfReferral", c => c.String(nullable: false, maxLength: 100));
            AlterColumn("dbo.maidintakeform", "DateOfIntake", c => c.String(nullable: false, maxLength: 100));
        }
    }
}

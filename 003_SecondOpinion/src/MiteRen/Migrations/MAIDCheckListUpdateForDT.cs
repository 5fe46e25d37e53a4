/*
 * Converts the text column DateCompleted of maidchecklistforprescribedmedication into a DATETIME
 * column using raw MySQL statements. Text in month/day/year or year/month/day form is rewritten as
 * year-month-day in one helper column, then parsed into a second helper. The old column is
 * renamed, a new DATETIME DateCompleted is added and filled from the second helper, and both
 * helpers are dropped. Each statement reads what the previous one wrote, so the order must be
 * kept. Down only turns DateCompleted back into a text column.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace MiteRen.Migrations
{
public sealed class MAIDCheckListUpdateForDT : DbMigration, IMigrationMetadata
{
    private readonly ResourceManager Resources = new ResourceManager(typeof(MAIDCheckListUpdateForDT));

    string IMigrationMetadata.Id
    {
        get { return "202410231920339_MAIDCheckListUpdateForDT"; }
    }

    string IMigrationMetadata.Source
    {
        get { return null; }
    }

    string IMigrationMetadata.Target
    {
        get { return Resources.GetString("Target"); }
    }

    public override void Up()
    {
            Sql("ALTER TABLE `maidchecklistforprescribedmedication` ADD `DateCompleted_standard` VARCHAR(20);");
            // For example, '3/7/2024' matches the first pattern and '2024/3/7' the second, and
            // both become '2024-03-07'. Any other shape, such as '2024-03-07' with dashes, is set
            // to NULL.
            Sql(@"
            UPDATE `maidchecklistforprescribedmedication`
            SET `DateCompleted_standard` = CASE
                WHEN `DateCompleted` REGEXP '^(0?[1-9]|1[0-2])/([0-2]?[0-9]|3[01])/([1-9][0-9]{3})$' THEN DATE_FORMAT(STR_TO_DATE(`DateCompleted`, '%m/%d/%Y'), '%Y-%m-%d')
                WHEN `DateCompleted` REGEXP '^([1-9][0-9]{3})/(0?[1-9]|1[0-2])/([0-2]?[0-9]|3[01])$' THEN DATE_FORMAT(STR_TO_DATE(`DateCompleted`, '%Y/%m/%d'), '%Y-%m-%d')
                ELSE NULL
            END
            WHERE `DateCompleted` IS NOT NULL AND `DateCompleted` != '';
        ");
            // The rewritten text goes through a DATETIME helper column, so the new column below is
            // filled by a plain copy of already-parsed values.
            Sql("ALTER TABLE `maidchecklistforprescribedmedication` ADD `DateCompleted_temp` DATETIME;");
            Sql(@"
            UPDATE `maidchecklistforprescribedmedication`
            SET `DateCompleted_temp` = STR_TO_DATE(`DateCompleted_standard`, '%Y-%m-%d')
            WHERE `DateCompleted_standard` IS NOT NULL;
        ");
            // The original text is kept in DateCompleted_original so that values in shapes
            // not converted above remain available.
            Sql("ALTER TABLE `maidchecklistforprescribedmedication` CHANGE COLUMN `DateCompleted` `DateCompleted_original` LONGTEXT NULL;");
            // Rows whose helper value is NULL are skipped by the copy below, so they keep whatever
            // this NOT NULL column held when it was added.
            Sql("ALTER TABLE `maidchecklistforprescribedmedication` ADD `DateCompleted` DATETIME NOT NULL;");
            Sql(@"
            UPDATE `maidchecklistforprescribedmedication`
            SET `DateCompleted` = `DateCompleted_temp`
            WHERE `DateCompleted_temp` IS NOT NULL;
        ");
            Sql("ALTER TABLE `maidchecklistforprescribedmedication` DROP COLUMN `DateCompleted_temp`;");
            Sql("ALTER TABLE `maidchecklistforprescribedmedication` DROP COLUMN `DateCompleted_standard`;");
        }

    public override void Down()
    {
            AlterColumn("dbo.maidchecklistforprescribedmedication", "DateCompleted", c => c.String(unicode: false));
        }
}
}

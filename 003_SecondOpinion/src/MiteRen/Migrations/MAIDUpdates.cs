/*
 * Extends the maidintakeform table with five columns and fills the shared category table with
 * choice lists. Up first adds the columns through the migration builder and then runs raw INSERT
 * statements in a fixed order. Each statement writes one row that pairs a list name in Name with
 * one choice in Value. Down reverses only the column additions.
 */
namespace MiteRen.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class MAIDUpdates : DbMigration
    {
        public override void Up()
        {
            // The text columns added here take the string default of the migration builder, so
            // they are unbounded and nullable.
            AddColumn("dbo.maidintakeform", "UnderlyingMedicalCondition", c => c.String(unicode: false));
            // Yes and No are stored as two separate non-nullable booleans rather than one field,
            // so each answer is its own flag.
            AddColumn("dbo.maidintakeform", "PatientNatDeathReasonablyForeseeableYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidintakeform", "PatientNatDeathReasonablyForeseeableNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.maidintakeform", "DateOfDeath", c => c.String(unicode: false));
            AddColumn("dbo.maidintakeform", "MAIDRequestOutcome", c => c.String(unicode: false));

            // Each Sql call runs as its own statement after the columns above. The four urgency
            // choices carry a leading digit, from 4 down to 1, in their text.
            Sql(@"INSERT INTO category (Name, Value) VALUES ('MAIDReferralUrgency', '4-Very High Urgency');");
            Sql(@"INSERT INTO category (Name, Value) VALUES ('MAIDReferralUrgency', '3-High Urgency');");
            Sql(@"INSERT INTO category (Name, Value) VALUES ('MAIDReferralUrgency', '2-Medium Urgency');");
            Sql(@"INSERT INTO category (Name, Value) VALUES ('MAIDReferralUrgency', '1-Low Urgency');");
            // The zone choices are stored exactly as written, as text values.
            Sql(@"INSERT INTO category (Name, Value) VALUES ('MAIDHRAZone', 'Zone 1');");
            Sql(@"INSERT INTO category (Name, Value) VALUES ('MAIDHRAZone', 'Zone 2');");
            Sql(@"INSERT INTO category (Name, Value) VALUES ('MAIDHRAZone', 'Zone 3');");
            Sql(@"INSERT INTO category (Name, Value) VALUES ('MAIDHRAZone', 'Zone 7');");
            Sql(@"INSERT INTO category (Name, Value) VALUES ('MAIDProcedureLocation', 'Home');");
            Sql(@"INSERT INTO category (Name, Value) VALUES ('MAIDProcedureLocation', 'Hospital');");
            Sql(@"INSERT INTO category (Name, Value) VALUES ('MAIDProcedureLocation', 'Hospice');");
            Sql(@"INSERT INTO category (Name, Value) VALUES ('MAIDProcedureLocation', 'Nursing Home');");
            Sql(@"INSERT INTO category (Name, Value) VALUES ('MAIDProcedureLocation', 'Funeral Home');");
            // These entries share the name MAIDUnderlyingMedicalCondition, and the table gains a
            // column of almost the same name above.
            Sql(@"INSERT INTO category (Name, Value) VALUES ('MAIDUnderlyingMedicalCondition', 'Cancer related');");
            Sql(@"INSERT INTO category (Name, Value) VALUES ('MAIDUnderlyingMedicalCondition', 'Neurological condition');");
            Sql(@"INSERT INTO category (Name, Value) VALUES ('MAIDUnderlyingMedicalCondition', 'Chronic Respiratory disease');");
            Sql(@"INSERT INTO category (Name, Value) VALUES ('MAIDUnderlyingMedicalCondition', 'Cardiovascular');");
            Sql(@"INSERT INTO category (Name, Value) VALUES ('MAIDUnderlyingMedicalCondition', 'Other organ failure');");
            Sql(@"INSERT INTO category (Name, Value) VALUES ('MAIDUnderlyingMedicalCondition', 'Multiple comorbidities');");
            Sql(@"INSERT INTO category (Name, Value) VALUES ('MAIDUnderlyingMedicalCondition', 'Other condition');");
            // These four outcome choices use the same name, MAIDRequestOutcome, as the column
            // added above.
            Sql(@"INSERT INTO category (Name, Value) VALUES ('MAIDRequestOutcome', 'Resulted in MAID');");
            Sql(@"INSERT INTO category (Name, Value) VALUES ('MAIDRequestOutcome', 'Cause other than MAID');");
            Sql(@"INSERT INTO category (Name, Value) VALUES ('MAIDRequestOutcome', 'Not eligible at this time');");
            Sql(@"INSERT INTO category (Name, Value) VALUES ('MAIDRequestOutcome', 'Request withdrawn');");

        }
        
        /// <summary>
        /// Columns are dropped in the reverse order of their creation in Up, and their stored data
        /// is lost.
        /// </summary>
        public override void Down()
        {
            DropColumn("dbo.maidintakeform", "MAIDRequestOutcome");
            DropColumn("dbo.maidintakeform", "DateOfDeath");
            DropColumn("dbo.maidintakeform", "PatientNatDeathReasonablyForeseeableNo");
            DropColumn("dbo.maidintakeform", "PatientNatDeathReasonablyForeseeableYes");
            DropColumn("dbo.maidintakeform", "UnderlyingMedicalCondition");
        }
    }
}

/*
 * An Entity Framework 6 migration that changes the SQL Server store type of every listed non-null
 * DateTime column to datetime2, then reverts them to the provider's default DateTime mapping. Up
 * and Down each issue one ALTER COLUMN per column through AlterColumn. Down lists the same table
 * and column pairs as Up in exact reverse order, so the two stay symmetric. The paired partial
 * class gives the framework the migration Id it records in its history table and the model
 * snapshot it diffs against. Any column added to Up needs a matching line in Down, or rolling back
 * would leave that column as datetime2.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Core.Metadata.Edm;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Builders;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Data.Entity.Migrations.Model;
    using System.Data.Entity.Migrations.Utilities;
    using System.Data.Entity.Spatial;

    public partial class mssqlfix : DbMigration
    {
        /// <summary>
        /// Each AlterColumn call becomes its own ALTER TABLE ... ALTER COLUMN statement that
        /// restates the full column definition. That is why nullable: false is repeated on every
        /// line rather than only the store type being given. The calls do not depend on each other,
        /// so their order here does not change the result.
        /// </summary>
        public override void Up()
        {
            // Setting storeType to datetime2 overrides the SQL Server provider's default DateTime
            // mapping. datetime2 at its default precision stores 100 ns steps, which match one
            // DateTime tick. It also covers the whole DateTime range, including DateTime.MinValue,
            // the default of a non-nullable DateTime property. DateTime.MinValue is below the
            // lower bound of datetime.
            AlterColumn("dbo.user", "resetTokenCreatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.user", "CreatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.user", "UpdatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.site", "CreatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.site", "UpdatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.address", "CreatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.address", "UpdatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.phonenumber", "CreatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.phonenumber", "UpdatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.contact", "CreatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.contact", "UpdatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            // DateOfBirth holds caller-supplied values rather than server timestamps. Of all the
            // columns altered here, it is the most likely to hold values near the low end of the
            // range. So it is the one most affected by the range difference between datetime and
            // datetime2.
            AlterColumn("dbo.patient", "DateOfBirth", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.patient", "CreatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.patient", "UpdatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.referral", "CreatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.referral", "UpdatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.specialty", "CreatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.specialty", "UpdatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.doctor", "CreatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.doctor", "UpdatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.template", "CreatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.template", "UpdatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.document", "CreatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.document", "UpdatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.comment", "CreatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.comment", "UpdatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.communityfile", "CreatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.communityfile", "UpdatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            // Expiration is non-nullable, so a share with no expiry must still carry a concrete
            // value. After this change, a DateTime.MinValue or DateTime.MaxValue placeholder fits
            // the column.
            AlterColumn("dbo.share", "Expiration", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.share", "CreatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.share", "UpdatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.documenttype", "CreatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.documenttype", "UpdatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.vital", "CreatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.vital", "UpdatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            // TimeStamp in glucosevitals is the only column altered on that table. Its audit
            // columns, if any, are left as they were.
            AlterColumn("dbo.glucosevitals", "TimeStamp", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.vitaldevice", "LastDateSent", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.vitaldevice", "CreatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            // RemovedDt stays NOT NULL, so a device that has not been removed still needs a stored
            // value. That is often a default DateTime, and only datetime2 can store it.
            AlterColumn("dbo.vitaldevice", "RemovedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.email", "CreatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.email", "UpdatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.sigrconnection", "updatedDate", c => c.DateTime(nullable: false, storeType: "datetime2"));
            // HourStart and HourEnd are full date-time columns even though they carry hours.
            // Whatever date part the application puts with the time is stored too and must fall
            // inside the column type's range.
            AlterColumn("dbo.scheduleavailability", "HourStart", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.scheduleavailability", "HourEnd", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.scheduleavailability", "DateStart", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.scheduleavailability", "DateEnd", c => c.DateTime(nullable: false, storeType: "datetime2"));
            // Date, TimeStart and TimeEnd are three separate columns. Each one is converted on its
            // own, and nothing here keeps them consistent with each other.
            AlterColumn("dbo.scheduleappointment", "Date", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.scheduleappointment", "TimeStart", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.scheduleappointment", "TimeEnd", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.race", "CreatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.race", "UpdatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.token", "CreatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.token", "UpdatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.upload", "CreatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.upload", "UpdatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.rstappdevelopers", "CreatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.rstappdevelopers", "UpdatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.rstdevices", "CreatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.rstdevices", "UpdatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.generalnote", "CreatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.generalnote", "UpdatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            // DOB gets the same widening as patient.DateOfBirth. Any lookup that compares the two
            // columns then compares like types after Up.
            AlterColumn("dbo.epatientlookup", "DOB", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.epatientlookup", "CreatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            AlterColumn("dbo.epatientlookup", "UpdatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            // Only CreatedDt is altered for audit in this migration. Other date columns on that
            // table, if any exist, keep their current type.
            AlterColumn("dbo.audit", "CreatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
            // The column name DateTime is the same as the CLR type name. The column name is passed
            // only as a string, so the two do not clash here.
            AlterColumn("dbo.vmeeting", "DateTime", c => c.DateTime(nullable: false, storeType: "datetime2"));
            // This is the last column converted. Down reverts it first, so the two lists mirror
            // each other line for line.
            AlterColumn("dbo.reviewbaruclaanoscopy", "UpdatedDt", c => c.DateTime(nullable: false, storeType: "datetime2"));
        }
        
        /// <summary>
        /// Omitting storeType makes the SQL Server provider fall back to its default datetime
        /// mapping, which narrows every column again. Narrowing fails with an out-of-range
        /// conversion error if any row holds a value below datetime's lower bound, such as
        /// DateTime.MinValue. It also rounds sub-second parts to datetime's 1/300 s steps. For
        /// example, 4.2 ms past a second, about 1.26 steps, is stored as one step and reads back as
        /// .003.
        /// </summary>
        public override void Down()
        {
            // Reverting this column before any other mirrors Up, where it was altered last. If one
            // statement fails on out-of-range data, the columns already reverted before it stay as
            // datetime.
            AlterColumn("dbo.reviewbaruclaanoscopy", "UpdatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.vmeeting", "DateTime", c => c.DateTime(nullable: false));
            AlterColumn("dbo.audit", "CreatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.epatientlookup", "UpdatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.epatientlookup", "CreatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.epatientlookup", "DOB", c => c.DateTime(nullable: false));
            AlterColumn("dbo.generalnote", "UpdatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.generalnote", "CreatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.rstdevices", "UpdatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.rstdevices", "CreatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.rstappdevelopers", "UpdatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.rstappdevelopers", "CreatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.upload", "UpdatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.upload", "CreatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.token", "UpdatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.token", "CreatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.race", "UpdatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.race", "CreatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.scheduleappointment", "TimeEnd", c => c.DateTime(nullable: false));
            AlterColumn("dbo.scheduleappointment", "TimeStart", c => c.DateTime(nullable: false));
            AlterColumn("dbo.scheduleappointment", "Date", c => c.DateTime(nullable: false));
            AlterColumn("dbo.scheduleavailability", "DateEnd", c => c.DateTime(nullable: false));
            AlterColumn("dbo.scheduleavailability", "DateStart", c => c.DateTime(nullable: false));
            AlterColumn("dbo.scheduleavailability", "HourEnd", c => c.DateTime(nullable: false));
            AlterColumn("dbo.scheduleavailability", "HourStart", c => c.DateTime(nullable: false));
            AlterColumn("dbo.sigrconnection", "updatedDate", c => c.DateTime(nullable: false));
            AlterColumn("dbo.email", "UpdatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.email", "CreatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.vitaldevice", "RemovedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.vitaldevice", "CreatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.vitaldevice", "LastDateSent", c => c.DateTime(nullable: false));
            AlterColumn("dbo.glucosevitals", "TimeStamp", c => c.DateTime(nullable: false));
            AlterColumn("dbo.vital", "UpdatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.vital", "CreatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.documenttype", "UpdatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.documenttype", "CreatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.share", "UpdatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.share", "CreatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.share", "Expiration", c => c.DateTime(nullable: false));
            AlterColumn("dbo.communityfile", "UpdatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.communityfile", "CreatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.comment", "UpdatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.comment", "CreatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.document", "UpdatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.document", "CreatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.template", "UpdatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.template", "CreatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.doctor", "UpdatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.doctor", "CreatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.specialty", "UpdatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.specialty", "CreatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.referral", "UpdatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.referral", "CreatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.patient", "UpdatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.patient", "CreatedDt", c => c.DateTime(nullable: false));
            // Reverting DateOfBirth is the step most likely to fail on old dates. Only rows below
            // datetime's lower bound block it. Values inside the range convert with only rounding
            // of the time part.
            AlterColumn("dbo.patient", "DateOfBirth", c => c.DateTime(nullable: false));
            AlterColumn("dbo.contact", "UpdatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.contact", "CreatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.phonenumber", "UpdatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.phonenumber", "CreatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.address", "UpdatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.address", "CreatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.site", "UpdatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.site", "CreatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.user", "UpdatedDt", c => c.DateTime(nullable: false));
            AlterColumn("dbo.user", "CreatedDt", c => c.DateTime(nullable: false));
            // This is the last reverse step and matches the first line of Up. After it, every
            // column altered in Up is back on the default datetime mapping with NOT NULL kept.
            AlterColumn("dbo.user", "resetTokenCreatedDt", c => c.DateTime(nullable: false));
        }
    }
}

/*
 * Entity Framework migration that replaces the single Start and End datetime columns of
 * scheduleavailability2 and scheduleappointment2 with split columns: hour and date bounds for
 * availability, and a date plus start and end times for appointments. Down reverses the swap. Its
 * table names carry no dbo prefix.
 */
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
namespace SecondOpinion.Migrations
{
    public sealed class scheduler2Revert : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(scheduler2Revert));
        string IMigrationMetadata.Id
        {
            get { return "201804111754482_scheduler2Revert"; }
        }
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        string IMigrationMetadata.Target
        {
            get
            {
                // Target is the serialized model snapshot kept under the resource key Target,
                // which Entity Framework compares with the current model to detect changes.
                return Resources.GetString("Target");
            }
        }
        /// <summary>
        /// All seven new columns are non-nullable datetimes, added before Start and End are
        /// dropped; no step copies the old values across, so existing schedule times are lost.
        /// </summary>
        public override void Up()
        {
            AddColumn("scheduleavailability2", "HourStart", c => c.DateTime(nullable: false));
            AddColumn("scheduleavailability2", "HourEnd", c => c.DateTime(nullable: false));
            /*MySql: DateStart should not be nullable*/    AddColumn("scheduleavailability2", "DateStart", c => c.DateTime(nullable: false));
            /*MySql: DateEnd should not be nullable*/     AddColumn("scheduleavailability2", "DateEnd", c => c.DateTime(nullable: false));
            /*MySql: Date should not be nullable*/    AddColumn("scheduleappointment2", "Date", c => c.DateTime(nullable: false));
            /*MySql: TimeStart should not be nullable*/    AddColumn("scheduleappointment2", "TimeStart", c => c.DateTime(nullable: false));
            /*MySql: TimeEnd should not be nullable*/     AddColumn("scheduleappointment2", "TimeEnd", c => c.DateTime(nullable: false));
            DropColumn("scheduleavailability2", "Start");
            DropColumn("scheduleavailability2", "End");
            DropColumn("scheduleappointment2", "Start");
            DropColumn("scheduleappointment2", "End");
        }
        public override void Down()
        {
            // Down adds Start and End back first, then drops the seven split columns in the
            // reverse of the order Up added them; the old times are not rebuilt from the split
            // values.
            AddColumn("scheduleappointment2", "End", c => c.DateTime(nullable: false));
            AddColumn("scheduleappointment2", "Start", c => c.DateTime(nullable: false));
            AddColumn("scheduleavailability2", "End", c => c.DateTime(nullable: false));
            AddColumn("scheduleavailability2", "Start", c => c.DateTime(nullable: false));
            DropColumn("scheduleappointment2", "TimeEnd");
            DropColumn("scheduleappointment2", "TimeStart");
            DropColumn("scheduleappointment2", "Date");
            DropColumn("scheduleavailability2", "DateEnd");
            DropColumn("scheduleavailability2", "DateStart");
            DropColumn("scheduleavailability2", "HourEnd");
            DropColumn("scheduleavailability2", "HourStart");
        }
    }
}

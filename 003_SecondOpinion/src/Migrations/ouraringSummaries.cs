/*
 * Adds two daily-summary tables, one for activity and one for sleep, each linked to a patient, to
 * the Entity Framework 6 database schema. Up builds both tables with an identity key, a nullable
 * patient foreign key and an index on that key. Down removes the same objects in reverse. The
 * partial class's other half supplies the migration id and the target model read from resources,
 * which Entity Framework uses to place this step in its migration history.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ouraringSummaries : DbMigration
    {
        /// <summary>
        /// Each table depends only on the existing dbo.patient table and not on the other, so
        /// dbo.patient must already exist when this runs.
        /// </summary>
        public override void Up()
        {
            // Every measurement column is non-nullable, so an insert must supply all of them. Only
            // Patient_PatientID, declared with c.Int() and no nullable argument, accepts null,
            // which lets a summary row exist without a patient. The index supports lookups of a
            // patient's summaries through that foreign key.
            CreateTable(
                "dbo.ouraringactivitysummary",
                c => new
                    {
                        OuraringActivitySummaryID = c.Int(nullable: false, identity: true),
                        day = c.DateTime(nullable: false),
                        bedtime_start = c.DateTime(nullable: false),
                        bedtime_end = c.DateTime(nullable: false),
                        timezone_offset_hrs = c.Int(nullable: false),
                        score = c.Int(nullable: false),
                        active_calories = c.Int(nullable: false),
                        average_met_minutes = c.Int(nullable: false),
                        equiv_walking_distance = c.Int(nullable: false),
                        high_activity_met_minutes = c.Int(nullable: false),
                        high_activity_time = c.Int(nullable: false),
                        inactivity_alerts = c.Int(nullable: false),
                        low_activity_met_minutes = c.Int(nullable: false),
                        low_activity_time = c.Int(nullable: false),
                        medium_activity_met_minutes = c.Int(nullable: false),
                        medium_activity_time = c.Int(nullable: false),
                        meet_daily_targets = c.Int(nullable: false),
                        move_every_hour = c.Int(nullable: false),
                        non_write_time = c.Int(nullable: false),
                        rest_time = c.Int(nullable: false),
                        sedentary_metmins = c.Int(nullable: false),
                        sedentary_time = c.Int(nullable: false),
                        steps = c.Int(nullable: false),
                        target_calories = c.Int(nullable: false),
                        target_miles = c.Int(nullable: false),
                        total_calories = c.Int(nullable: false),
                        timestamp = c.DateTime(nullable: false),
                        Patient_PatientID = c.Int(),
                    })
                .PrimaryKey(t => t.OuraringActivitySummaryID)
                .ForeignKey("dbo.patient", t => t.Patient_PatientID)
                .Index(t => t.Patient_PatientID);
            
            // The sleep table repeats the activity table's day, bedtime, timezone, score and
            // timestamp columns, but its key is named OuraringSleepLogID. temperature_deviation
            // and temperature_trend_deviation are its only double columns, so they alone keep
            // fractional values.
            CreateTable(
                "dbo.ouraringsleepsummary",
                c => new
                    {
                        OuraringSleepLogID = c.Int(nullable: false, identity: true),
                        day = c.DateTime(nullable: false),
                        bedtime_start = c.DateTime(nullable: false),
                        bedtime_end = c.DateTime(nullable: false),
                        timezone_offset_hrs = c.Int(nullable: false),
                        score = c.Int(nullable: false),
                        breath_average = c.Int(nullable: false),
                        deep_sleep = c.Int(nullable: false),
                        light_sleep = c.Int(nullable: false),
                        rem_sleep = c.Int(nullable: false),
                        awake_time = c.Int(nullable: false),
                        duration = c.Int(nullable: false),
                        efficiency = c.Int(nullable: false),
                        hr_average = c.Int(nullable: false),
                        hr_lowest = c.Int(nullable: false),
                        total = c.Int(nullable: false),
                        avg_hrv = c.Int(nullable: false),
                        midpoint_time = c.Int(nullable: false),
                        onset_latency = c.Int(nullable: false),
                        period_id = c.Int(nullable: false),
                        restless = c.Int(nullable: false),
                        temperature_deviation = c.Double(nullable: false),
                        temperature_trend_deviation = c.Double(nullable: false),
                        timestamp = c.DateTime(nullable: false),
                        Patient_PatientID = c.Int(),
                    })
                .PrimaryKey(t => t.OuraringSleepLogID)
                .ForeignKey("dbo.patient", t => t.Patient_PatientID)
                .Index(t => t.Patient_PatientID);
            
        }
        
        /// <summary>
        /// Running Down after Up returns the schema to its earlier state, and every stored summary
        /// row is lost with the tables.
        /// </summary>
        public override void Down()
        {
            // Indexes and foreign keys are found by the table and column names they were created
            // on, so these names must match those used in Up.
            DropIndex("dbo.ouraringsleepsummary", new[] { "Patient_PatientID" });
            DropIndex("dbo.ouraringactivitysummary", new[] { "Patient_PatientID" });
            DropForeignKey("dbo.ouraringsleepsummary", "Patient_PatientID", "dbo.patient");
            DropForeignKey("dbo.ouraringactivitysummary", "Patient_PatientID", "dbo.patient");
            // The tables go last, after their constraints that reference dbo.patient are gone, and
            // the patient table itself is left untouched.
            DropTable("dbo.ouraringsleepsummary");
            DropTable("dbo.ouraringactivitysummary");
        }
    }
}

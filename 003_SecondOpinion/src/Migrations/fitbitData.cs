/*
 * Entity Framework 6 migration that adds three tables for Fitbit sleep summaries, daily activity
 * summaries and single activities, each with an optional link to a patient row. Up creates the
 * tables so that each foreign key's target exists first, which is why fitbitactivity comes last.
 * Down undoes the same objects in reverse order, removing indexes and foreign keys before the
 * tables they belong to.
 */
namespace SecondOpinion.Migrations
{
	using System;
	using System.Data.Entity.Migrations;

	public partial class fitbitData : DbMigration
	{
		public override void Up()
		{
			// The key is an identity column filled by the database. Patient_PatientID is declared
			// with plain c.Int(), so it is nullable and a sleep row may have no patient. The index
			// on it serves lookups and joins by patient.
			CreateTable(
				"dbo.fitbitsleepsummary",
				c => new
					{
						FitbitSleepLogID = c.Int(nullable: false, identity: true),
						DateOfSleep = c.DateTime(nullable: false),
						Duration = c.Int(nullable: false),
						Efficiency = c.Int(nullable: false),
						MainSleep = c.Int(nullable: false),
						Minutesafterwakeup = c.Int(nullable: false),
						Minutesasleep = c.Int(nullable: false),
						Minutesawake = c.Int(nullable: false),
						Minutestofallasleep = c.Int(nullable: false),
						LogID = c.Int(nullable: false),
						Awakeningscount = c.Int(nullable: false),
						LogID_StartTime = c.DateTime(nullable: false),
						LogID_EndTime = c.DateTime(nullable: false),
						timeinBed = c.Int(nullable: false),
						filePath = c.String(unicode: false),
						Restlesscount = c.Int(nullable: false),
						Patient_PatientID = c.Int(),
					})
				.PrimaryKey(t => t.FitbitSleepLogID)
				.ForeignKey("dbo.patient", t => t.Patient_PatientID)
				.Index(t => t.Patient_PatientID);
			
			// This table must exist before fitbitactivity, whose second foreign key points at its
			// primary key. Minutes, steps and altitudes are stored as ints, while calories,
			// distances, elevation and METs are doubles.
			CreateTable(
				"dbo.fitbitactivitysummary",
				c => new
					{
						FitbitActivitySummaryID = c.Int(nullable: false, identity: true),
						activeScore = c.Int(nullable: false),
						lightlyActiveMinutes = c.Int(nullable: false),
						veryActiveMinutes = c.Int(nullable: false),
						fairlyActiveMinutes = c.Int(nullable: false),
						Date = c.DateTime(nullable: false),
						sedentaryMinutes = c.Int(nullable: false),
						moderatelyActiveMinutes = c.Int(nullable: false),
						activityLevelSedentaryMinutes = c.Int(nullable: false),
						activityLevel1Minutes = c.Int(nullable: false),
						activityLevel2Minutes = c.Int(nullable: false),
						activityLevel3Minutes = c.Int(nullable: false),
						steps = c.Int(nullable: false),
						activityCalories = c.Double(nullable: false),
						altitude = c.Int(nullable: false),
						caloriesBMR = c.Double(nullable: false),
						maximumAltitude = c.Int(nullable: false),
						caloriesOut = c.Double(nullable: false),
						minimumAltitude = c.Int(nullable: false),
						elevation = c.Double(nullable: false),
						equivalentMETs = c.Double(nullable: false),
						fairlyActiveDistance = c.Double(nullable: false),
						lightlyActiveDistance = c.Double(nullable: false),
						moderatelyActiveDistance = c.Double(nullable: false),
						veryActiveDistance = c.Double(nullable: false),
						loggedActivitiesDistance = c.Double(nullable: false),
						totalDistance = c.Double(nullable: false),
						Patient_PatientID = c.Int(),
					})
				.PrimaryKey(t => t.FitbitActivitySummaryID)
				.ForeignKey("dbo.patient", t => t.Patient_PatientID)
				.Index(t => t.Patient_PatientID);
			
			// Both foreign key columns are nullable, so an activity can be stored with or without
			// a patient and with or without a parent summary. String columns use unicode: false,
			// so they are created as non-Unicode text.
			CreateTable(
				"dbo.fitbitactivity",
				c => new
					{
						FitbitActivityID = c.Int(nullable: false, identity: true),
						ActiveDurationMilliseconds = c.Int(nullable: false),
						Calories = c.Int(nullable: false),
						ActivityName = c.String(unicode: false),
						AverageHeartRate = c.Int(nullable: false),
						logType = c.String(unicode: false),
						Steps = c.Int(nullable: false),
						Source = c.String(unicode: false),
						filePath = c.String(unicode: false),
						StartTime = c.DateTime(nullable: false),
						LastModified = c.DateTime(nullable: false),
						Duration = c.Int(nullable: false),
						Patient_PatientID = c.Int(),
						FitbitActivitySummary_FitbitActivitySummaryID = c.Int(),
					})
				.PrimaryKey(t => t.FitbitActivityID)
				.ForeignKey("dbo.patient", t => t.Patient_PatientID)
				.ForeignKey("dbo.fitbitactivitysummary", t => t.FitbitActivitySummary_FitbitActivitySummaryID)
				.Index(t => t.Patient_PatientID)
				.Index(t => t.FitbitActivitySummary_FitbitActivitySummaryID);
			
		}
		
		public override void Down()
		{
			// Indexes go first, then the foreign keys that use those columns. Only after that are
			// the tables dropped.
			DropIndex("dbo.fitbitactivity", new[] { "FitbitActivitySummary_FitbitActivitySummaryID" });
			DropIndex("dbo.fitbitactivity", new[] { "Patient_PatientID" });
			DropIndex("dbo.fitbitactivitysummary", new[] { "Patient_PatientID" });
			DropIndex("dbo.fitbitsleepsummary", new[] { "Patient_PatientID" });
			DropForeignKey("dbo.fitbitactivity", "FitbitActivitySummary_FitbitActivitySummaryID", "dbo.fitbitactivitysummary");
			DropForeignKey("dbo.fitbitactivity", "Patient_PatientID", "dbo.patient");
			DropForeignKey("dbo.fitbitactivitysummary", "Patient_PatientID", "dbo.patient");
			DropForeignKey("dbo.fitbitsleepsummary", "Patient_PatientID", "dbo.patient");
			// fitbitactivity is dropped before fitbitactivitysummary, the reverse of the order in
			// Up. The summary table is the one it referenced.
			DropTable("dbo.fitbitactivity");
			DropTable("dbo.fitbitactivitysummary");
			DropTable("dbo.fitbitsleepsummary");
		}
	}
}

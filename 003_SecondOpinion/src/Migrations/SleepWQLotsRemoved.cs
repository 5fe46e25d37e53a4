/*
 * Removes a block of questionnaire data from the sleepwakeq table: many yes/no and free-text
 * answer columns, nine foreign-key columns that each linked a row to a record in
 * sleepwakeqfamilyhistory, and then that whole table. Up tears the schema down in dependency order
 * (constraints, then indexes, then columns, then the table), and Down rebuilds it in the mirrored
 * order. Entity Framework records the migration under the Id returned by the designer partial and
 * keeps the model snapshot under its Target resource. Down restores only the shape: values held in
 * the dropped columns and table are lost once Up has run.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SleepWQLotsRemoved : DbMigration
    {
        /// <summary>
        /// Runs when the database is migrated forward past this migration. Each group of steps
        /// removes what would block the next group: a column cannot be dropped while a foreign key
        /// or index still uses it, and the family-history table should have no constraints pointing
        /// at it or out of it when it is dropped.
        /// </summary>
        public override void Up()
        {
            // These nine constraints tie sleepwakeq to the family-history table, one per listed
            // condition; each must be gone before its column or the referenced table can be
            // dropped.
            DropForeignKey("dbo.sleepwakeq", "FHSleepWalking_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory");
            DropForeignKey("dbo.sleepwakeq", "FHScreamDuringSleep_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory");
            DropForeignKey("dbo.sleepwakeq", "FHVeryLoudSnoringInSleep_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory");
            DropForeignKey("dbo.sleepwakeq", "FHDaytimeSleepiness_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory");
            DropForeignKey("dbo.sleepwakeq", "FHInsomnia_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory");
            DropForeignKey("dbo.sleepwakeq", "FHChronicFatigue_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory");
            DropForeignKey("dbo.sleepwakeq", "FHEpilepsy_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory");
            DropForeignKey("dbo.sleepwakeq", "FHMentalIllness_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory");
            DropForeignKey("dbo.sleepwakeq", "FHDeathDuringSleep_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory");
            // The family-history table's own link to dbo.document is removed explicitly as well,
            // so the table carries no constraints by the time DropTable runs at the end.
            DropForeignKey("dbo.sleepwakeqfamilyhistory", "document_DocumentID", "dbo.document");
            // Indexes are dropped by column list rather than by name; Entity Framework derives the
            // default index name from the table and column, so each array must name exactly the
            // column used when the matching CreateIndex in Down built it.
            DropIndex("dbo.sleepwakeq", new[] { "FHSleepWalking_SleepWakeQFamilyHistoryID" });
            DropIndex("dbo.sleepwakeq", new[] { "FHScreamDuringSleep_SleepWakeQFamilyHistoryID" });
            DropIndex("dbo.sleepwakeq", new[] { "FHVeryLoudSnoringInSleep_SleepWakeQFamilyHistoryID" });
            DropIndex("dbo.sleepwakeq", new[] { "FHDaytimeSleepiness_SleepWakeQFamilyHistoryID" });
            DropIndex("dbo.sleepwakeq", new[] { "FHInsomnia_SleepWakeQFamilyHistoryID" });
            DropIndex("dbo.sleepwakeq", new[] { "FHChronicFatigue_SleepWakeQFamilyHistoryID" });
            DropIndex("dbo.sleepwakeq", new[] { "FHEpilepsy_SleepWakeQFamilyHistoryID" });
            DropIndex("dbo.sleepwakeq", new[] { "FHMentalIllness_SleepWakeQFamilyHistoryID" });
            DropIndex("dbo.sleepwakeq", new[] { "FHDeathDuringSleep_SleepWakeQFamilyHistoryID" });
            // Dropped together with the other indexes, which leaves the family-history table with
            // bare columns before DropTable.
            DropIndex("dbo.sleepwakeqfamilyhistory", new[] { "document_DocumentID" });
            // From here on the plain answer columns are dropped; no constraint or index on them is
            // removed above, so their relative order here has no effect.
            DropColumn("dbo.sleepwakeq", "SleepingSurface");
            DropColumn("dbo.sleepwakeq", "SleepingSurfaceOther");
            DropColumn("dbo.sleepwakeq", "CannotSleepAfterWakeup");
            // The weight and collar-size answers are text columns, not numbers, as the matching
            // AddColumn calls in Down show.
            DropColumn("dbo.sleepwakeq", "IdealWeightKgs");
            DropColumn("dbo.sleepwakeq", "MostEverWeighedKgs");
            DropColumn("dbo.sleepwakeq", "OneYearAgoWeightKgs");
            DropColumn("dbo.sleepwakeq", "CollarSizeCm");
            DropColumn("dbo.sleepwakeq", "EatHealthyDiet");
            DropColumn("dbo.sleepwakeq", "WhatsWrongWithDiet");
            // Medication and tried-method answers were free text; Down brings each back as a
            // required string.
            DropColumn("dbo.sleepwakeq", "MedicationsUsedExceptSleepMeds");
            DropColumn("dbo.sleepwakeq", "MedicationsUsedSleepMeds");
            DropColumn("dbo.sleepwakeq", "TriedMethodsSleepOrStayAwakeNonMeds");
            DropColumn("dbo.sleepwakeq", "OtherDifficultiesInLifeDueToSleepProblems");
            DropColumn("dbo.sleepwakeq", "UnderstandingOfSleepProblem");
            // Names such as EverKnockedUnconcious and EverBladderPorblems are spelled exactly as
            // the columns exist in the database and must stay identical in Up and Down, or the
            // drop or re-add will target a different column.
            DropColumn("dbo.sleepwakeq", "EverKnockedUnconcious");
            DropColumn("dbo.sleepwakeq", "EverNoseOperation");
            DropColumn("dbo.sleepwakeq", "EverTonsilsAdenoidsRemoved");
            DropColumn("dbo.sleepwakeq", "EverHeadInjury");
            DropColumn("dbo.sleepwakeq", "EverCausedCarAccident");
            DropColumn("dbo.sleepwakeq", "EverSinusitisProblems");
            DropColumn("dbo.sleepwakeq", "EverHeartDisease");
            DropColumn("dbo.sleepwakeq", "EverAdmittedToHospital");
            DropColumn("dbo.sleepwakeq", "EverBreathingProblems");
            DropColumn("dbo.sleepwakeq", "EverSwallowingProblems");
            DropColumn("dbo.sleepwakeq", "EverStomachProblems");
            DropColumn("dbo.sleepwakeq", "EverSeizures");
            DropColumn("dbo.sleepwakeq", "EverAdmittedToPsychiatricHospital");
            DropColumn("dbo.sleepwakeq", "EverSevereAllergies");
            DropColumn("dbo.sleepwakeq", "EverLiverProblems");
            DropColumn("dbo.sleepwakeq", "EverKidneyProblems");
            DropColumn("dbo.sleepwakeq", "EverBowelProblems");
            DropColumn("dbo.sleepwakeq", "EverBladderPorblems");
            DropColumn("dbo.sleepwakeq", "EverThyroidProblems");
            DropColumn("dbo.sleepwakeq", "EverChestProblems");
            DropColumn("dbo.sleepwakeq", "EverHighBloodPressureProblems");
            DropColumn("dbo.sleepwakeq", "EverBadNerves");
            DropColumn("dbo.sleepwakeq", "EverNervousBreakdown");
            DropColumn("dbo.sleepwakeq", "EverTriedHarmSelf");
            DropColumn("dbo.sleepwakeq", "EverAlcoholDrugAbuseTreatment");
            DropColumn("dbo.sleepwakeq", "EverPsychOrCounsellingTreatment");
            // MembersOfHoushold and AnythingElseAboutSleep are the last free-text answers removed
            // before the link columns.
            DropColumn("dbo.sleepwakeq", "MembersOfHoushold");
            DropColumn("dbo.sleepwakeq", "AnythingElseAboutSleep");
            // The nine link columns can be dropped only now, after their foreign keys and indexes
            // were removed earlier in this method.
            DropColumn("dbo.sleepwakeq", "FHSleepWalking_SleepWakeQFamilyHistoryID");
            DropColumn("dbo.sleepwakeq", "FHScreamDuringSleep_SleepWakeQFamilyHistoryID");
            DropColumn("dbo.sleepwakeq", "FHVeryLoudSnoringInSleep_SleepWakeQFamilyHistoryID");
            DropColumn("dbo.sleepwakeq", "FHDaytimeSleepiness_SleepWakeQFamilyHistoryID");
            DropColumn("dbo.sleepwakeq", "FHInsomnia_SleepWakeQFamilyHistoryID");
            DropColumn("dbo.sleepwakeq", "FHChronicFatigue_SleepWakeQFamilyHistoryID");
            DropColumn("dbo.sleepwakeq", "FHEpilepsy_SleepWakeQFamilyHistoryID");
            DropColumn("dbo.sleepwakeq", "FHMentalIllness_SleepWakeQFamilyHistoryID");
            DropColumn("dbo.sleepwakeq", "FHDeathDuringSleep_SleepWakeQFamilyHistoryID");
            // Last step: with its incoming keys from sleepwakeq and its own link to dbo.document
            // gone, the table and every row in it are deleted.
            DropTable("dbo.sleepwakeqfamilyhistory");
        }
        
        /// <summary>
        /// Runs when the database is migrated back to the migration before this one. It performs
        /// Up's steps in reverse: the table must exist before foreign keys can point at it, and
        /// columns must exist before indexes and constraints are placed on them.
        /// </summary>
        public override void Down()
        {
            // The family-history table returns with an identity primary key, so the database
            // assigns IDs to new rows. Its condition flags and Other text are required, while
            // document_DocumentID is nullable, so a row need not belong to a document. The table
            // comes back empty.
            CreateTable(
                "dbo.sleepwakeqfamilyhistory",
                c => new
                    {
                        SleepWakeQFamilyHistoryID = c.Int(nullable: false, identity: true),
                        SleepWalking = c.Boolean(nullable: false),
                        ScreamDuringSleep = c.Boolean(nullable: false),
                        VeryLoudSnoringInSleep = c.Boolean(nullable: false),
                        DaytimeSleepiness = c.Boolean(nullable: false),
                        Insomnia = c.Boolean(nullable: false),
                        ChronicFatigue = c.Boolean(nullable: false),
                        Other = c.String(nullable: false),
                        document_DocumentID = c.Int(),
                    })
                .PrimaryKey(t => t.SleepWakeQFamilyHistoryID);
            
            // The link columns are re-added as nullable ints, so every existing sleepwakeq row
            // starts with no family-history link, which the foreign keys added below accept.
            AddColumn("dbo.sleepwakeq", "FHDeathDuringSleep_SleepWakeQFamilyHistoryID", c => c.Int());
            AddColumn("dbo.sleepwakeq", "FHMentalIllness_SleepWakeQFamilyHistoryID", c => c.Int());
            AddColumn("dbo.sleepwakeq", "FHEpilepsy_SleepWakeQFamilyHistoryID", c => c.Int());
            AddColumn("dbo.sleepwakeq", "FHChronicFatigue_SleepWakeQFamilyHistoryID", c => c.Int());
            AddColumn("dbo.sleepwakeq", "FHInsomnia_SleepWakeQFamilyHistoryID", c => c.Int());
            AddColumn("dbo.sleepwakeq", "FHDaytimeSleepiness_SleepWakeQFamilyHistoryID", c => c.Int());
            AddColumn("dbo.sleepwakeq", "FHVeryLoudSnoringInSleep_SleepWakeQFamilyHistoryID", c => c.Int());
            AddColumn("dbo.sleepwakeq", "FHScreamDuringSleep_SleepWakeQFamilyHistoryID", c => c.Int());
            AddColumn("dbo.sleepwakeq", "FHSleepWalking_SleepWakeQFamilyHistoryID", c => c.Int());
            // Text answers come back as non-nullable strings; whatever they held before Up ran is
            // not recovered.
            AddColumn("dbo.sleepwakeq", "AnythingElseAboutSleep", c => c.String(nullable: false));
            AddColumn("dbo.sleepwakeq", "MembersOfHoushold", c => c.String(nullable: false));
            // Each Ever flag returns as a non-nullable boolean, the same type Up removed.
            AddColumn("dbo.sleepwakeq", "EverPsychOrCounsellingTreatment", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwakeq", "EverAlcoholDrugAbuseTreatment", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwakeq", "EverTriedHarmSelf", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwakeq", "EverNervousBreakdown", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwakeq", "EverBadNerves", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwakeq", "EverHighBloodPressureProblems", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwakeq", "EverChestProblems", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwakeq", "EverThyroidProblems", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwakeq", "EverBladderPorblems", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwakeq", "EverBowelProblems", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwakeq", "EverKidneyProblems", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwakeq", "EverLiverProblems", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwakeq", "EverSevereAllergies", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwakeq", "EverAdmittedToPsychiatricHospital", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwakeq", "EverSeizures", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwakeq", "EverStomachProblems", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwakeq", "EverSwallowingProblems", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwakeq", "EverBreathingProblems", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwakeq", "EverAdmittedToHospital", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwakeq", "EverHeartDisease", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwakeq", "EverSinusitisProblems", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwakeq", "EverCausedCarAccident", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwakeq", "EverHeadInjury", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwakeq", "EverTonsilsAdenoidsRemoved", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwakeq", "EverNoseOperation", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwakeq", "EverKnockedUnconcious", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwakeq", "UnderstandingOfSleepProblem", c => c.String(nullable: false));
            AddColumn("dbo.sleepwakeq", "OtherDifficultiesInLifeDueToSleepProblems", c => c.String(nullable: false));
            AddColumn("dbo.sleepwakeq", "TriedMethodsSleepOrStayAwakeNonMeds", c => c.String(nullable: false));
            AddColumn("dbo.sleepwakeq", "MedicationsUsedSleepMeds", c => c.String(nullable: false));
            AddColumn("dbo.sleepwakeq", "MedicationsUsedExceptSleepMeds", c => c.String(nullable: false));
            AddColumn("dbo.sleepwakeq", "WhatsWrongWithDiet", c => c.String(nullable: false));
            AddColumn("dbo.sleepwakeq", "EatHealthyDiet", c => c.String(nullable: false));
            AddColumn("dbo.sleepwakeq", "CollarSizeCm", c => c.String(nullable: false));
            AddColumn("dbo.sleepwakeq", "OneYearAgoWeightKgs", c => c.String(nullable: false));
            AddColumn("dbo.sleepwakeq", "MostEverWeighedKgs", c => c.String(nullable: false));
            AddColumn("dbo.sleepwakeq", "IdealWeightKgs", c => c.String(nullable: false));
            AddColumn("dbo.sleepwakeq", "CannotSleepAfterWakeup", c => c.String(nullable: false));
            AddColumn("dbo.sleepwakeq", "SleepingSurfaceOther", c => c.String(nullable: false));
            AddColumn("dbo.sleepwakeq", "SleepingSurface", c => c.String(nullable: false));
            // Indexes are created before the foreign keys that use these columns, the mirror of Up
            // dropping keys before indexes; the default names given here are the ones Up's
            // DropIndex calls derive from the column lists.
            CreateIndex("dbo.sleepwakeqfamilyhistory", "document_DocumentID");
            CreateIndex("dbo.sleepwakeq", "FHDeathDuringSleep_SleepWakeQFamilyHistoryID");
            CreateIndex("dbo.sleepwakeq", "FHMentalIllness_SleepWakeQFamilyHistoryID");
            CreateIndex("dbo.sleepwakeq", "FHEpilepsy_SleepWakeQFamilyHistoryID");
            CreateIndex("dbo.sleepwakeq", "FHChronicFatigue_SleepWakeQFamilyHistoryID");
            CreateIndex("dbo.sleepwakeq", "FHInsomnia_SleepWakeQFamilyHistoryID");
            CreateIndex("dbo.sleepwakeq", "FHDaytimeSleepiness_SleepWakeQFamilyHistoryID");
            CreateIndex("dbo.sleepwakeq", "FHVeryLoudSnoringInSleep_SleepWakeQFamilyHistoryID");
            CreateIndex("dbo.sleepwakeq", "FHScreamDuringSleep_SleepWakeQFamilyHistoryID");
            CreateIndex("dbo.sleepwakeq", "FHSleepWalking_SleepWakeQFamilyHistoryID");
            // The family-history table's link to dbo.document is restored first; it targets
            // DocumentID, so dbo.document must still have that key column when Down runs.
            AddForeignKey("dbo.sleepwakeqfamilyhistory", "document_DocumentID", "dbo.document", "DocumentID");
            // Each of the nine link columns again references the family-history primary key; since
            // all of them are NULL right after being re-added, the constraints can be created even
            // though the family-history table has no rows.
            AddForeignKey("dbo.sleepwakeq", "FHDeathDuringSleep_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory", "SleepWakeQFamilyHistoryID");
            AddForeignKey("dbo.sleepwakeq", "FHMentalIllness_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory", "SleepWakeQFamilyHistoryID");
            AddForeignKey("dbo.sleepwakeq", "FHEpilepsy_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory", "SleepWakeQFamilyHistoryID");
            AddForeignKey("dbo.sleepwakeq", "FHChronicFatigue_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory", "SleepWakeQFamilyHistoryID");
            AddForeignKey("dbo.sleepwakeq", "FHInsomnia_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory", "SleepWakeQFamilyHistoryID");
            AddForeignKey("dbo.sleepwakeq", "FHDaytimeSleepiness_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory", "SleepWakeQFamilyHistoryID");
            AddForeignKey("dbo.sleepwakeq", "FHVeryLoudSnoringInSleep_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory", "SleepWakeQFamilyHistoryID");
            AddForeignKey("dbo.sleepwakeq", "FHScreamDuringSleep_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory", "SleepWakeQFamilyHistoryID");
            // With this last key in place the schema again holds everything Up removes, so Up can
            // run against it a second time.
            AddForeignKey("dbo.sleepwakeq", "FHSleepWalking_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory", "SleepWakeQFamilyHistoryID");
        }
    }
}

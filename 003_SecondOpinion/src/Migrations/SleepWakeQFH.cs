/*
 * Applies an Entity Framework 6 schema migration that adds a family-history table for the
 * sleep-wake questionnaire and links the existing sleepwakeq table to it. Up creates the new table
 * first. It then adds nine nullable reference columns to sleepwakeq, gives each a foreign key to
 * the new table and indexes it. Down undoes the same steps in reverse dependency order, so nothing
 * still points at the table when it is dropped. The metadata members tell EF the migration's
 * identity and the stored model that counts as current once Up has run.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    /// <summary>
    /// Implements IMigrationMetadata explicitly, so EF reads Id, Source and Target through the
    /// interface rather than through public members.
    /// </summary>
    public sealed class SleepWakeQFH : System.Data.Entity.Migrations.DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        public override void Up()
        {
            // The identity key lets the database assign ids. The six booleans are non-null with no
            // default, so every insert must supply them. Other is stored as a non-Unicode string.
            // document_DocumentID is nullable, so a history row may exist without a document, and
            // it gets both a foreign key and an index.
            CreateTable(
                "dbo.sleepwakeqfamilyhistory",
                c => new
                    {
                        SleepWakeQFamilyHistoryID = c.Int(nullable: false, identity: true),
                        BabysBreathingStops = c.Boolean(nullable: false),
                        SleepWalking = c.Boolean(nullable: false),
                        ScreamDuringSleep = c.Boolean(nullable: false),
                        VeryLoudSnoringInSleep = c.Boolean(nullable: false),
                        DaytimeSleepiness = c.Boolean(nullable: false),
                        Insomnia = c.Boolean(nullable: false),
                        Other = c.String(unicode: false),
                        document_DocumentID = c.Int(),
                    })
                .PrimaryKey(t => t.SleepWakeQFamilyHistoryID)
                .ForeignKey("dbo.document", t => t.document_DocumentID)
                .Index(t => t.document_DocumentID);
            
            // The columns are nullable ints, so adding them succeeds on a populated sleepwakeq
            // table: existing rows get NULL, and any of the nine links may stay unset.
            AddColumn("dbo.sleepwakeq", "FHSleepWalking_SleepWakeQFamilyHistoryID", c => c.Int());
            AddColumn("dbo.sleepwakeq", "FHScreamDuringSleep_SleepWakeQFamilyHistoryID", c => c.Int());
            AddColumn("dbo.sleepwakeq", "FHVeryLoudSnoringInSleep_SleepWakeQFamilyHistoryID", c => c.Int());
            AddColumn("dbo.sleepwakeq", "FHDaytimeSleepiness_SleepWakeQFamilyHistoryID", c => c.Int());
            AddColumn("dbo.sleepwakeq", "FHInsomnia_SleepWakeQFamilyHistoryID", c => c.Int());
            AddColumn("dbo.sleepwakeq", "FHChronicFatigue_SleepWakeQFamilyHistoryID", c => c.Int());
            AddColumn("dbo.sleepwakeq", "FHEpilepsy_SleepWakeQFamilyHistoryID", c => c.Int());
            AddColumn("dbo.sleepwakeq", "FHMentalIllness_SleepWakeQFamilyHistoryID", c => c.Int());
            AddColumn("dbo.sleepwakeq", "FHDeathDuringSleep_SleepWakeQFamilyHistoryID", c => c.Int());
            // The foreign keys come after both the target table and the columns exist. Each column
            // references the table on its own, so one sleepwakeq row can point at up to nine
            // different family-history rows, or at the same row more than once.
            AddForeignKey("dbo.sleepwakeq", "FHSleepWalking_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory", "SleepWakeQFamilyHistoryID");
            AddForeignKey("dbo.sleepwakeq", "FHScreamDuringSleep_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory", "SleepWakeQFamilyHistoryID");
            AddForeignKey("dbo.sleepwakeq", "FHVeryLoudSnoringInSleep_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory", "SleepWakeQFamilyHistoryID");
            AddForeignKey("dbo.sleepwakeq", "FHDaytimeSleepiness_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory", "SleepWakeQFamilyHistoryID");
            AddForeignKey("dbo.sleepwakeq", "FHInsomnia_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory", "SleepWakeQFamilyHistoryID");
            AddForeignKey("dbo.sleepwakeq", "FHChronicFatigue_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory", "SleepWakeQFamilyHistoryID");
            AddForeignKey("dbo.sleepwakeq", "FHEpilepsy_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory", "SleepWakeQFamilyHistoryID");
            AddForeignKey("dbo.sleepwakeq", "FHMentalIllness_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory", "SleepWakeQFamilyHistoryID");
            AddForeignKey("dbo.sleepwakeq", "FHDeathDuringSleep_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory", "SleepWakeQFamilyHistoryID");
            // Each reference column gets its own index, matching the index CreateTable built for
            // document_DocumentID.
            CreateIndex("dbo.sleepwakeq", "FHSleepWalking_SleepWakeQFamilyHistoryID");
            CreateIndex("dbo.sleepwakeq", "FHScreamDuringSleep_SleepWakeQFamilyHistoryID");
            CreateIndex("dbo.sleepwakeq", "FHVeryLoudSnoringInSleep_SleepWakeQFamilyHistoryID");
            CreateIndex("dbo.sleepwakeq", "FHDaytimeSleepiness_SleepWakeQFamilyHistoryID");
            CreateIndex("dbo.sleepwakeq", "FHInsomnia_SleepWakeQFamilyHistoryID");
            CreateIndex("dbo.sleepwakeq", "FHChronicFatigue_SleepWakeQFamilyHistoryID");
            CreateIndex("dbo.sleepwakeq", "FHEpilepsy_SleepWakeQFamilyHistoryID");
            CreateIndex("dbo.sleepwakeq", "FHMentalIllness_SleepWakeQFamilyHistoryID");
            CreateIndex("dbo.sleepwakeq", "FHDeathDuringSleep_SleepWakeQFamilyHistoryID");
        }
        
        public override void Down()
        {
            // Indexes are removed first, starting with the one on the new table, before the
            // constraints and columns they cover.
            DropIndex("dbo.sleepwakeqfamilyhistory", new[] { "document_DocumentID" });
            DropIndex("dbo.sleepwakeq", new[] { "FHDeathDuringSleep_SleepWakeQFamilyHistoryID" });
            DropIndex("dbo.sleepwakeq", new[] { "FHMentalIllness_SleepWakeQFamilyHistoryID" });
            DropIndex("dbo.sleepwakeq", new[] { "FHEpilepsy_SleepWakeQFamilyHistoryID" });
            DropIndex("dbo.sleepwakeq", new[] { "FHChronicFatigue_SleepWakeQFamilyHistoryID" });
            DropIndex("dbo.sleepwakeq", new[] { "FHInsomnia_SleepWakeQFamilyHistoryID" });
            DropIndex("dbo.sleepwakeq", new[] { "FHDaytimeSleepiness_SleepWakeQFamilyHistoryID" });
            DropIndex("dbo.sleepwakeq", new[] { "FHVeryLoudSnoringInSleep_SleepWakeQFamilyHistoryID" });
            DropIndex("dbo.sleepwakeq", new[] { "FHScreamDuringSleep_SleepWakeQFamilyHistoryID" });
            DropIndex("dbo.sleepwakeq", new[] { "FHSleepWalking_SleepWakeQFamilyHistoryID" });
            // Every foreign key into or out of sleepwakeqfamilyhistory is dropped before the
            // columns and the table. While any of them remains, the table drop would fail.
            DropForeignKey("dbo.sleepwakeqfamilyhistory", "document_DocumentID", "dbo.document");
            DropForeignKey("dbo.sleepwakeq", "FHDeathDuringSleep_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory");
            DropForeignKey("dbo.sleepwakeq", "FHMentalIllness_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory");
            DropForeignKey("dbo.sleepwakeq", "FHEpilepsy_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory");
            DropForeignKey("dbo.sleepwakeq", "FHChronicFatigue_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory");
            DropForeignKey("dbo.sleepwakeq", "FHInsomnia_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory");
            DropForeignKey("dbo.sleepwakeq", "FHDaytimeSleepiness_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory");
            DropForeignKey("dbo.sleepwakeq", "FHVeryLoudSnoringInSleep_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory");
            DropForeignKey("dbo.sleepwakeq", "FHScreamDuringSleep_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory");
            DropForeignKey("dbo.sleepwakeq", "FHSleepWalking_SleepWakeQFamilyHistoryID", "dbo.sleepwakeqfamilyhistory");
            // Dropping these columns discards every link stored in them. Rolling back and then
            // reapplying Up leaves all nine as NULL.
            DropColumn("dbo.sleepwakeq", "FHDeathDuringSleep_SleepWakeQFamilyHistoryID");
            DropColumn("dbo.sleepwakeq", "FHMentalIllness_SleepWakeQFamilyHistoryID");
            DropColumn("dbo.sleepwakeq", "FHEpilepsy_SleepWakeQFamilyHistoryID");
            DropColumn("dbo.sleepwakeq", "FHChronicFatigue_SleepWakeQFamilyHistoryID");
            DropColumn("dbo.sleepwakeq", "FHInsomnia_SleepWakeQFamilyHistoryID");
            DropColumn("dbo.sleepwakeq", "FHDaytimeSleepiness_SleepWakeQFamilyHistoryID");
            DropColumn("dbo.sleepwakeq", "FHVeryLoudSnoringInSleep_SleepWakeQFamilyHistoryID");
            DropColumn("dbo.sleepwakeq", "FHScreamDuringSleep_SleepWakeQFamilyHistoryID");
            DropColumn("dbo.sleepwakeq", "FHSleepWalking_SleepWakeQFamilyHistoryID");
            // Runs last because nothing references the table any more. All family-history rows are
            // lost with it.
            DropTable("dbo.sleepwakeqfamilyhistory");
        }

        /// <summary>
        /// Reads the resources embedded for this migration type; Target takes its value from here.
        /// </summary>
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(SleepWakeQFH));

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            // EF records this Id in its migration history and orders migrations by it. Changing it
            // makes an applied migration look unapplied.
            get { return "202107302136500_SleepWakeQFH"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            // No source model is supplied for this migration.
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            // Looks up the stored model snapshot named "Target". EF compares it with the current
            // model to decide whether model changes are still pending.
            get { return Resources.GetString("Target"); }
        }
    }
}

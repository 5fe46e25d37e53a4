/*
 * An Entity Framework 6 code-based migration that extends the sleep-witness questionnaire schema.
 * Up creates a new dbo.sleepwitnessqbehaviorchar table with a nullable link to dbo.document. It
 * then adds free-text, boolean and integer answer columns to dbo.sleepwitnessQ, plus fifteen
 * nullable integer columns. Each of those columns gets a foreign key into the new table and an
 * index. Down undoes every step in roughly reverse order, and the IMigrationMetadata members give
 * the migrator this migration's identity and its stored model snapshot.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    /// <summary>
    /// The DbMigration base only records the operations called in Up and Down. The migrator later
    /// turns them into SQL and runs them in call order, so the order of calls below is the order of
    /// the schema changes.
    /// </summary>
    public sealed class SleepWitnessQBeh : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Looks up resources by this type's full name, so the generated .resx that accompanies the
        /// class must be embedded under a matching name for Target to resolve.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(SleepWitnessQBeh));
        
        /// <summary>
        /// The migrator sorts migrations by this string and records it in the migration history
        /// table. The numeric prefix therefore fixes where this migration runs relative to the
        /// others, and changing it makes an applied database appear to be missing this migration.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "202106302240322_SleepWitnessQBeh"; }
        }
        
        /// <summary>
        /// Null means this migration carries no source model of its own; only the target snapshot
        /// is supplied.
        /// </summary>
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        /// <summary>
        /// Read from the embedded resources on every access. ResourceManager.GetString returns null
        /// if the "Target" key is absent and throws if the resource set itself cannot be found. The
        /// migrator uses this snapshot to decide whether the code model has changed since this
        /// migration.
        /// </summary>
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        /// <summary>
        /// The new table must be created first, because the foreign keys added later point at its
        /// primary key. Each column must also exist before its foreign key and index are added,
        /// which is why columns, keys and indexes are added in three separate passes.
        /// </summary>
        public override void Up()
        {
            // SleepWitnessQBehaviorCharID is an identity primary key, so the database assigns
            // values. IsDeleted, Ver and Frequency are required ints, while Status and
            // document_DocumentID are nullable. The foreign key and index on document_DocumentID
            // are declared inline, so they are created together with the table.
            CreateTable(
                "dbo.sleepwitnessqbehaviorchar",
                c => new
                    {
                        SleepWitnessQBehaviorCharID = c.Int(nullable: false, identity: true),
                        IsDeleted = c.Int(nullable: false),
                        Ver = c.Int(nullable: false),
                        Frequency = c.Int(nullable: false),
                        Status = c.String(unicode: false),
                        document_DocumentID = c.Int(),
                    })
                .PrimaryKey(t => t.SleepWitnessQBehaviorCharID)
                .ForeignKey("dbo.document", t => t.document_DocumentID)
                .Index(t => t.document_DocumentID);
            
            // c.String without a nullable argument gives a nullable column, so existing
            // questionnaire rows simply get null here. unicode: false asks the provider for a
            // non-Unicode string type.
            AddColumn("dbo.sleepwitnessQ", "ObservedSleep", c => c.String(unicode: false));
            // These four boolean columns are declared non-null with no defaultValue argument. Any
            // value given to rows that already exist comes from the provider's SQL generator, not
            // from this code.
            AddColumn("dbo.sleepwitnessQ", "SWBack", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwitnessQ", "SWSide", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwitnessQ", "SWAlcohol", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwitnessQ", "SWFatigue", c => c.Boolean(nullable: false));
            AddColumn("dbo.sleepwitnessQ", "FSDaytime", c => c.String(unicode: false));
            AddColumn("dbo.sleepwitnessQ", "FSExplain", c => c.String(unicode: false));
            AddColumn("dbo.sleepwitnessQ", "SleepPills", c => c.String(unicode: false));
            AddColumn("dbo.sleepwitnessQ", "SleepPillsPerWeek", c => c.String(unicode: false));
            AddColumn("dbo.sleepwitnessQ", "SleepPillsProblem", c => c.String(unicode: false));
            AddColumn("dbo.sleepwitnessQ", "SleepPillsProblemComment", c => c.String(unicode: false));
            AddColumn("dbo.sleepwitnessQ", "Alcohol", c => c.String(unicode: false));
            // The weekly beer, wine and liquor counts are required integers, unlike the
            // neighbouring alcohol answers, which are nullable strings.
            AddColumn("dbo.sleepwitnessQ", "AlcoholWeeklyBeer", c => c.Int(nullable: false));
            AddColumn("dbo.sleepwitnessQ", "AlcoholWeeklyWine", c => c.Int(nullable: false));
            AddColumn("dbo.sleepwitnessQ", "AlcoholWeeklyLiquor", c => c.Int(nullable: false));
            AddColumn("dbo.sleepwitnessQ", "AlcoholBeforeBed", c => c.String(unicode: false));
            AddColumn("dbo.sleepwitnessQ", "AlcoholProb", c => c.String(unicode: false));
            AddColumn("dbo.sleepwitnessQ", "Drugs", c => c.String(unicode: false));
            AddColumn("dbo.sleepwitnessQ", "ShareUnderstanding", c => c.String(unicode: false));
            AddColumn("dbo.sleepwitnessQ", "Comments", c => c.String(unicode: false));
            // BEHOther is a nullable free-text column, unlike the fifteen
            // BEH…_SleepWitnessQBehaviorCharID columns after it, which hold integer keys rather
            // than text.
            AddColumn("dbo.sleepwitnessQ", "BEHOther", c => c.String(unicode: false));
            // The fifteen columns from here through BEHBiteTongue follow the pattern
            // Name_SleepWitnessQBehaviorCharID. Each is a nullable int, so a questionnaire row can
            // leave any behaviour unlinked. Each column must be paired with one AddForeignKey, one
            // CreateIndex and the matching Drop calls in Down.
            AddColumn("dbo.sleepwitnessQ", "BEHLightSnore_SleepWitnessQBehaviorCharID", c => c.Int());
            AddColumn("dbo.sleepwitnessQ", "BEHOccLoudSnorts_SleepWitnessQBehaviorCharID", c => c.Int());
            AddColumn("dbo.sleepwitnessQ", "BEHPauseInBreath_SleepWitnessQBehaviorCharID", c => c.Int());
            AddColumn("dbo.sleepwitnessQ", "BEHSleepTalk_SleepWitnessQBehaviorCharID", c => c.Int());
            AddColumn("dbo.sleepwitnessQ", "BEHBedWetting_SleepWitnessQBehaviorCharID", c => c.Int());
            AddColumn("dbo.sleepwitnessQ", "BEHWakeWithPain_SleepWitnessQBehaviorCharID", c => c.Int());
            AddColumn("dbo.sleepwitnessQ", "BEHGetOutOfBedNotAwake_SleepWitnessQBehaviorCharID", c => c.Int());
            AddColumn("dbo.sleepwitnessQ", "BEHRigidOrShake_SleepWitnessQBehaviorCharID", c => c.Int());
            AddColumn("dbo.sleepwitnessQ", "BEHLoudSnors_SleepWitnessQBehaviorCharID", c => c.Int());
            AddColumn("dbo.sleepwitnessQ", "BEHChoking_SleepWitnessQBehaviorCharID", c => c.Int());
            AddColumn("dbo.sleepwitnessQ", "BEHTwitchOrKickLeg_SleepWitnessQBehaviorCharID", c => c.Int());
            AddColumn("dbo.sleepwitnessQ", "BEHGrindTeeth_SleepWitnessQBehaviorCharID", c => c.Int());
            AddColumn("dbo.sleepwitnessQ", "BEHSitUpNotAwake_SleepWitnessQBehaviorCharID", c => c.Int());
            AddColumn("dbo.sleepwitnessQ", "BEHHeadRockOrBang_SleepWitnessQBehaviorCharID", c => c.Int());
            AddColumn("dbo.sleepwitnessQ", "BEHBiteTongue_SleepWitnessQBehaviorCharID", c => c.Int());
            // Every key targets the same primary key column of the new table. No cascadeDelete
            // argument is passed, so deleting a referenced behaviour row is not cascaded to
            // dbo.sleepwitnessQ. Adding or renaming a BEH column requires a matching line here.
            AddForeignKey("dbo.sleepwitnessQ", "BEHLightSnore_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar", "SleepWitnessQBehaviorCharID");
            AddForeignKey("dbo.sleepwitnessQ", "BEHOccLoudSnorts_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar", "SleepWitnessQBehaviorCharID");
            AddForeignKey("dbo.sleepwitnessQ", "BEHPauseInBreath_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar", "SleepWitnessQBehaviorCharID");
            AddForeignKey("dbo.sleepwitnessQ", "BEHSleepTalk_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar", "SleepWitnessQBehaviorCharID");
            AddForeignKey("dbo.sleepwitnessQ", "BEHBedWetting_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar", "SleepWitnessQBehaviorCharID");
            AddForeignKey("dbo.sleepwitnessQ", "BEHWakeWithPain_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar", "SleepWitnessQBehaviorCharID");
            AddForeignKey("dbo.sleepwitnessQ", "BEHGetOutOfBedNotAwake_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar", "SleepWitnessQBehaviorCharID");
            AddForeignKey("dbo.sleepwitnessQ", "BEHRigidOrShake_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar", "SleepWitnessQBehaviorCharID");
            AddForeignKey("dbo.sleepwitnessQ", "BEHLoudSnors_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar", "SleepWitnessQBehaviorCharID");
            AddForeignKey("dbo.sleepwitnessQ", "BEHChoking_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar", "SleepWitnessQBehaviorCharID");
            AddForeignKey("dbo.sleepwitnessQ", "BEHTwitchOrKickLeg_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar", "SleepWitnessQBehaviorCharID");
            AddForeignKey("dbo.sleepwitnessQ", "BEHGrindTeeth_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar", "SleepWitnessQBehaviorCharID");
            AddForeignKey("dbo.sleepwitnessQ", "BEHSitUpNotAwake_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar", "SleepWitnessQBehaviorCharID");
            AddForeignKey("dbo.sleepwitnessQ", "BEHHeadRockOrBang_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar", "SleepWitnessQBehaviorCharID");
            AddForeignKey("dbo.sleepwitnessQ", "BEHBiteTongue_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar", "SleepWitnessQBehaviorCharID");
            // One index per foreign key column, in the same order the columns were added. Down
            // must drop each by the same column name.
            CreateIndex("dbo.sleepwitnessQ", "BEHLightSnore_SleepWitnessQBehaviorCharID");
            CreateIndex("dbo.sleepwitnessQ", "BEHOccLoudSnorts_SleepWitnessQBehaviorCharID");
            CreateIndex("dbo.sleepwitnessQ", "BEHPauseInBreath_SleepWitnessQBehaviorCharID");
            CreateIndex("dbo.sleepwitnessQ", "BEHSleepTalk_SleepWitnessQBehaviorCharID");
            CreateIndex("dbo.sleepwitnessQ", "BEHBedWetting_SleepWitnessQBehaviorCharID");
            CreateIndex("dbo.sleepwitnessQ", "BEHWakeWithPain_SleepWitnessQBehaviorCharID");
            CreateIndex("dbo.sleepwitnessQ", "BEHGetOutOfBedNotAwake_SleepWitnessQBehaviorCharID");
            CreateIndex("dbo.sleepwitnessQ", "BEHRigidOrShake_SleepWitnessQBehaviorCharID");
            CreateIndex("dbo.sleepwitnessQ", "BEHLoudSnors_SleepWitnessQBehaviorCharID");
            CreateIndex("dbo.sleepwitnessQ", "BEHChoking_SleepWitnessQBehaviorCharID");
            CreateIndex("dbo.sleepwitnessQ", "BEHTwitchOrKickLeg_SleepWitnessQBehaviorCharID");
            CreateIndex("dbo.sleepwitnessQ", "BEHGrindTeeth_SleepWitnessQBehaviorCharID");
            CreateIndex("dbo.sleepwitnessQ", "BEHSitUpNotAwake_SleepWitnessQBehaviorCharID");
            CreateIndex("dbo.sleepwitnessQ", "BEHHeadRockOrBang_SleepWitnessQBehaviorCharID");
            CreateIndex("dbo.sleepwitnessQ", "BEHBiteTongue_SleepWitnessQBehaviorCharID");
        }
        
        /// <summary>
        /// Down works in reverse dependency order: it drops indexes, then foreign keys, then the
        /// added columns, and finally the new table. Dropping the table earlier would fail while
        /// foreign keys from dbo.sleepwitnessQ still reference it. Every column this migration
        /// added is dropped, so any answers stored in them are lost.
        /// </summary>
        public override void Down()
        {
            // Drops the index that the CreateTable call in Up declared on the new table's document
            // link.
            DropIndex("dbo.sleepwitnessqbehaviorchar", new[] { "document_DocumentID" });
            // The BEH indexes are dropped in the reverse of the order they were created, from
            // BiteTongue back to LightSnore.
            DropIndex("dbo.sleepwitnessQ", new[] { "BEHBiteTongue_SleepWitnessQBehaviorCharID" });
            DropIndex("dbo.sleepwitnessQ", new[] { "BEHHeadRockOrBang_SleepWitnessQBehaviorCharID" });
            DropIndex("dbo.sleepwitnessQ", new[] { "BEHSitUpNotAwake_SleepWitnessQBehaviorCharID" });
            DropIndex("dbo.sleepwitnessQ", new[] { "BEHGrindTeeth_SleepWitnessQBehaviorCharID" });
            DropIndex("dbo.sleepwitnessQ", new[] { "BEHTwitchOrKickLeg_SleepWitnessQBehaviorCharID" });
            DropIndex("dbo.sleepwitnessQ", new[] { "BEHChoking_SleepWitnessQBehaviorCharID" });
            DropIndex("dbo.sleepwitnessQ", new[] { "BEHLoudSnors_SleepWitnessQBehaviorCharID" });
            DropIndex("dbo.sleepwitnessQ", new[] { "BEHRigidOrShake_SleepWitnessQBehaviorCharID" });
            DropIndex("dbo.sleepwitnessQ", new[] { "BEHGetOutOfBedNotAwake_SleepWitnessQBehaviorCharID" });
            DropIndex("dbo.sleepwitnessQ", new[] { "BEHWakeWithPain_SleepWitnessQBehaviorCharID" });
            DropIndex("dbo.sleepwitnessQ", new[] { "BEHBedWetting_SleepWitnessQBehaviorCharID" });
            DropIndex("dbo.sleepwitnessQ", new[] { "BEHSleepTalk_SleepWitnessQBehaviorCharID" });
            DropIndex("dbo.sleepwitnessQ", new[] { "BEHPauseInBreath_SleepWitnessQBehaviorCharID" });
            DropIndex("dbo.sleepwitnessQ", new[] { "BEHOccLoudSnorts_SleepWitnessQBehaviorCharID" });
            DropIndex("dbo.sleepwitnessQ", new[] { "BEHLightSnore_SleepWitnessQBehaviorCharID" });
            // Drops the new table's own key to dbo.document, which Up declared inline in
            // CreateTable.
            DropForeignKey("dbo.sleepwitnessqbehaviorchar", "document_DocumentID", "dbo.document");
            // Each of the fifteen keys from dbo.sleepwitnessQ is dropped by dependent column and
            // principal table, matching one AddForeignKey call in Up.
            DropForeignKey("dbo.sleepwitnessQ", "BEHBiteTongue_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar");
            DropForeignKey("dbo.sleepwitnessQ", "BEHHeadRockOrBang_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar");
            DropForeignKey("dbo.sleepwitnessQ", "BEHSitUpNotAwake_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar");
            DropForeignKey("dbo.sleepwitnessQ", "BEHGrindTeeth_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar");
            DropForeignKey("dbo.sleepwitnessQ", "BEHTwitchOrKickLeg_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar");
            DropForeignKey("dbo.sleepwitnessQ", "BEHChoking_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar");
            DropForeignKey("dbo.sleepwitnessQ", "BEHLoudSnors_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar");
            DropForeignKey("dbo.sleepwitnessQ", "BEHRigidOrShake_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar");
            DropForeignKey("dbo.sleepwitnessQ", "BEHGetOutOfBedNotAwake_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar");
            DropForeignKey("dbo.sleepwitnessQ", "BEHWakeWithPain_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar");
            DropForeignKey("dbo.sleepwitnessQ", "BEHBedWetting_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar");
            DropForeignKey("dbo.sleepwitnessQ", "BEHSleepTalk_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar");
            DropForeignKey("dbo.sleepwitnessQ", "BEHPauseInBreath_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar");
            DropForeignKey("dbo.sleepwitnessQ", "BEHOccLoudSnorts_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar");
            DropForeignKey("dbo.sleepwitnessQ", "BEHLightSnore_SleepWitnessQBehaviorCharID", "dbo.sleepwitnessqbehaviorchar");
            // Each column is dropped only after its index and foreign key are gone, since a column
            // still referenced by either cannot be removed.
            DropColumn("dbo.sleepwitnessQ", "BEHBiteTongue_SleepWitnessQBehaviorCharID");
            DropColumn("dbo.sleepwitnessQ", "BEHHeadRockOrBang_SleepWitnessQBehaviorCharID");
            DropColumn("dbo.sleepwitnessQ", "BEHSitUpNotAwake_SleepWitnessQBehaviorCharID");
            DropColumn("dbo.sleepwitnessQ", "BEHGrindTeeth_SleepWitnessQBehaviorCharID");
            DropColumn("dbo.sleepwitnessQ", "BEHTwitchOrKickLeg_SleepWitnessQBehaviorCharID");
            DropColumn("dbo.sleepwitnessQ", "BEHChoking_SleepWitnessQBehaviorCharID");
            DropColumn("dbo.sleepwitnessQ", "BEHLoudSnors_SleepWitnessQBehaviorCharID");
            DropColumn("dbo.sleepwitnessQ", "BEHRigidOrShake_SleepWitnessQBehaviorCharID");
            DropColumn("dbo.sleepwitnessQ", "BEHGetOutOfBedNotAwake_SleepWitnessQBehaviorCharID");
            DropColumn("dbo.sleepwitnessQ", "BEHWakeWithPain_SleepWitnessQBehaviorCharID");
            DropColumn("dbo.sleepwitnessQ", "BEHBedWetting_SleepWitnessQBehaviorCharID");
            DropColumn("dbo.sleepwitnessQ", "BEHSleepTalk_SleepWitnessQBehaviorCharID");
            DropColumn("dbo.sleepwitnessQ", "BEHPauseInBreath_SleepWitnessQBehaviorCharID");
            DropColumn("dbo.sleepwitnessQ", "BEHOccLoudSnorts_SleepWitnessQBehaviorCharID");
            DropColumn("dbo.sleepwitnessQ", "BEHLightSnore_SleepWitnessQBehaviorCharID");
            // The remaining answer columns are dropped in the exact reverse of their AddColumn
            // order, ending with ObservedSleep.
            DropColumn("dbo.sleepwitnessQ", "BEHOther");
            DropColumn("dbo.sleepwitnessQ", "Comments");
            DropColumn("dbo.sleepwitnessQ", "ShareUnderstanding");
            DropColumn("dbo.sleepwitnessQ", "Drugs");
            DropColumn("dbo.sleepwitnessQ", "AlcoholProb");
            DropColumn("dbo.sleepwitnessQ", "AlcoholBeforeBed");
            DropColumn("dbo.sleepwitnessQ", "AlcoholWeeklyLiquor");
            DropColumn("dbo.sleepwitnessQ", "AlcoholWeeklyWine");
            DropColumn("dbo.sleepwitnessQ", "AlcoholWeeklyBeer");
            DropColumn("dbo.sleepwitnessQ", "Alcohol");
            DropColumn("dbo.sleepwitnessQ", "SleepPillsProblemComment");
            DropColumn("dbo.sleepwitnessQ", "SleepPillsProblem");
            DropColumn("dbo.sleepwitnessQ", "SleepPillsPerWeek");
            DropColumn("dbo.sleepwitnessQ", "SleepPills");
            DropColumn("dbo.sleepwitnessQ", "FSExplain");
            DropColumn("dbo.sleepwitnessQ", "FSDaytime");
            DropColumn("dbo.sleepwitnessQ", "SWFatigue");
            DropColumn("dbo.sleepwitnessQ", "SWAlcohol");
            DropColumn("dbo.sleepwitnessQ", "SWSide");
            DropColumn("dbo.sleepwitnessQ", "SWBack");
            DropColumn("dbo.sleepwitnessQ", "ObservedSleep");
            // Dropped last, once no foreign key from dbo.sleepwitnessQ still points at it. The
            // table's own index and its key to dbo.document were removed earlier in Down.
            DropTable("dbo.sleepwitnessqbehaviorchar");
        }
    }
}

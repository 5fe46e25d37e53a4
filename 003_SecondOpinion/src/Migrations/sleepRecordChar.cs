/*
 * Adds a characteristics table and links each sleep record to it through 24 numbered slots, as an
 * Entity Framework 6 code-first migration. Up creates dbo.sleeprecordchar with six required
 * boolean flags and an optional link to dbo.document. It then gives dbo.sleeprecord a
 * TotalSleepTime text column and 24 nullable slot columns, each a foreign key into the new table
 * with its own index. Down removes the same objects in the opposite order. The other part of this
 * partial class supplies the migration Id and the stored target model that the migrations runner
 * reads alongside these two methods.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class sleepRecordChar : DbMigration
    {
        /// <summary>
        /// The steps run in dependency order: the referenced table first, then the referencing
        /// columns, then the keys that join them, then the indexes. AddForeignKey needs both the
        /// slot column and dbo.sleeprecordchar to exist already. Both dbo.document and
        /// dbo.sleeprecord must exist before this migration runs.
        /// </summary>
        public override void Up()
        {
            // SleepRecordCharID is an identity column, so the database assigns it on insert. The
            // six flags are not nullable, so every row must carry a true or false for each. The
            // document link is a nullable int, so a row may have no document, and its foreign key
            // uses the default cascadeDelete of false.
            CreateTable(
                "dbo.sleeprecordchar",
                c => new
                    {
                        SleepRecordCharID = c.Int(nullable: false, identity: true),
                        ctgMvmt = c.Boolean(nullable: false),
                        ctgCor = c.Boolean(nullable: false),
                        ctgDur = c.Boolean(nullable: false),
                        ctgAwk = c.Boolean(nullable: false),
                        ctgState = c.Boolean(nullable: false),
                        ctgHR = c.Boolean(nullable: false),
                        document_DocumentID = c.Int(),
                    })
                .PrimaryKey(t => t.SleepRecordCharID)
                .ForeignKey("dbo.document", t => t.document_DocumentID)
                .Index(t => t.document_DocumentID);
            
            // Non-Unicode and nullable, so rows already in dbo.sleeprecord get NULL here and the
            // column can be added to a populated table.
            AddColumn("dbo.sleeprecord", "TotalSleepTime", c => c.String(unicode: false));
            // Each slot column is a nullable int, so existing records start with all 24 slots
            // empty. A record with Time5_SleepRecordCharID = 12 points its slot 5 at the
            // characteristics row whose SleepRecordCharID is 12.
            AddColumn("dbo.sleeprecord", "Time0_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time1_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time2_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time3_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time4_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time5_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time6_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time7_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time8_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time9_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time10_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time11_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time12_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time13_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time14_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time15_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time16_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time17_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time18_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time19_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time20_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time21_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time22_SleepRecordCharID", c => c.Int());
            // The slots are numbered 0 through 23, which gives 24 columns in all, and each is
            // added separately with no loop.
            AddColumn("dbo.sleeprecord", "Time23_SleepRecordCharID", c => c.Int());
            // Each key ties one slot to SleepRecordCharID, and NULL stays allowed because the
            // columns are nullable. cascadeDelete is left at its default of false. That means a
            // characteristics row can't be deleted while any slot in any record still refers to
            // it. Writing 12 into a slot when no row 12 exists makes the write fail.
            AddForeignKey("dbo.sleeprecord", "Time0_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time1_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time2_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time3_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time4_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time5_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time6_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time7_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time8_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time9_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time10_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time11_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            // The keys carry no uniqueness rule, so one characteristics row may fill several slots
            // of one record or slots in many records.
            AddForeignKey("dbo.sleeprecord", "Time12_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time13_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time14_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time15_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time16_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time17_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time18_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time19_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time20_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time21_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time22_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time23_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            // CreateIndex defaults to a non-unique index, which matches the sharing the keys
            // allow. One index per slot column serves lookups and joins from a characteristics row
            // back to the records that use it.
            CreateIndex("dbo.sleeprecord", "Time0_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time1_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time2_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time3_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time4_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time5_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time6_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time7_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time8_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time9_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time10_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time11_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time12_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time13_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time14_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time15_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time16_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time17_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time18_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time19_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time20_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time21_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time22_SleepRecordCharID");
            // After this last index, dbo.sleeprecord has 25 new columns: TotalSleepTime plus the
            // 24 slots.
            CreateIndex("dbo.sleeprecord", "Time23_SleepRecordCharID");
        }
        
        /// <summary>
        /// Down undoes Up from the inside out: foreign keys, then indexes, then columns, then the
        /// table. Rolling back discards every stored characteristic row, every slot value and every
        /// TotalSleepTime value, and they are not restored by running Up again.
        /// </summary>
        public override void Down()
        {
            // All 25 foreign keys are removed first, before any index, column or table is dropped.
            // That is the document key plus the 24 slot keys.
            DropForeignKey("dbo.sleeprecordchar", "document_DocumentID", "dbo.document");
            // The slot keys go from 23 down to 0. They are independent of each other, so the order
            // among them only mirrors Up reversed.
            DropForeignKey("dbo.sleeprecord", "Time23_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time22_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time21_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time20_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time19_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time18_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time17_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time16_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time15_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time14_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time13_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time12_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time11_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time10_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time9_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time8_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time7_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time6_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time5_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time4_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time3_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time2_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time1_SleepRecordCharID", "dbo.sleeprecordchar");
            // Once this key is gone, nothing in the schema refers to dbo.sleeprecordchar any
            // longer.
            DropForeignKey("dbo.sleeprecord", "Time0_SleepRecordCharID", "dbo.sleeprecordchar");
            // Then the document index on sleeprecordchar, alongside the 24 slot indexes, which
            // no foreign key needs any more. Each name must match an index created in Up.
            DropIndex("dbo.sleeprecordchar", new[] { "document_DocumentID" });
            // Slot indexes are dropped before their columns so that no index still covers a column
            // when it is removed.
            DropIndex("dbo.sleeprecord", new[] { "Time23_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time22_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time21_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time20_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time19_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time18_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time17_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time16_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time15_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time14_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time13_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time12_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time11_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time10_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time9_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time8_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time7_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time6_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time5_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time4_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time3_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time2_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time1_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time0_SleepRecordCharID" });
            // Dropping a slot column discards whatever characteristics row it pointed to for every
            // record.
            DropColumn("dbo.sleeprecord", "Time23_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time22_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time21_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time20_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time19_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time18_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time17_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time16_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time15_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time14_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time13_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time12_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time11_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time10_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time9_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time8_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time7_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time6_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time5_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time4_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time3_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time2_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time1_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time0_SleepRecordCharID");
            // TotalSleepTime has no key or index, so no earlier step is needed before it goes.
            DropColumn("dbo.sleeprecord", "TotalSleepTime");
            // The table is dropped last. While any slot key or the document key still existed,
            // dropping it would have been blocked by those references. Its primary key goes with
            // it.
            DropTable("dbo.sleeprecordchar");
        }
    }
}

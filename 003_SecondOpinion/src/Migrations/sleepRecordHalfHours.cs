/*
 * Entity Framework 6 code-based migration that extends dbo.sleeprecord with 24 nullable integer
 * columns, Time24_SleepRecordCharID through Time47_SleepRecordCharID. Each new column is made a
 * foreign key to SleepRecordCharID in dbo.sleeprecordchar and gets its own index. Up adds all the
 * columns first, then all the constraints, then all the indexes. Down removes them in the reverse
 * order: indexes, then foreign keys, then columns. The other half of this partial class implements
 * IMigrationMetadata; Entity Framework uses its fixed Id to order this migration and to record
 * that it has been applied.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class sleepRecordHalfHours : DbMigration
    {
        /// <summary>
        /// The DbMigration helpers called here only record operations; the migrator runs them
        /// afterwards in the order they were added. That order matters here. A foreign key can only
        /// be created on a column that already exists, and each index is built on the columns added
        /// just above it. A new slot therefore needs three entries, an AddColumn, an AddForeignKey
        /// and a CreateIndex, each placed in the matching group.
        /// </summary>
        public override void Up()
        {
            // c.Int() sets no nullable: false, so every column is a nullable int. Rows already in
            // sleeprecord receive NULL, meaning no sleeprecordchar row is referenced. Because of
            // this, no default value is needed and the ALTER succeeds on a table that already
            // holds data.
            AddColumn("dbo.sleeprecord", "Time24_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time25_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time26_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time27_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time28_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time29_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time30_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time31_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time32_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time33_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time34_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time35_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time36_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time37_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time38_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time39_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time40_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time41_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time42_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time43_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time44_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time45_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time46_SleepRecordCharID", c => c.Int());
            AddColumn("dbo.sleeprecord", "Time47_SleepRecordCharID", c => c.Int());
            // No cascadeDelete argument is passed, so the constraints are created without
            // cascading deletes. Deleting a sleeprecordchar row is then rejected while any of
            // these 24 columns still points to it. The constraint name is derived from the tables
            // and column, for example
            // FK_dbo.sleeprecord_dbo.sleeprecordchar_Time24_SleepRecordCharID. Down rebuilds that
            // same name to find the constraint, so renaming one by hand in the database would make
            // Down fail.
            AddForeignKey("dbo.sleeprecord", "Time24_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time25_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time26_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time27_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time28_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time29_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time30_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time31_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time32_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time33_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time34_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time35_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time36_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time37_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time38_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time39_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time40_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time41_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time42_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time43_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time44_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time45_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time46_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            AddForeignKey("dbo.sleeprecord", "Time47_SleepRecordCharID", "dbo.sleeprecordchar", "SleepRecordCharID");
            // These are non-unique indexes, because many sleep records may reference the same
            // sleeprecordchar row. Their names follow the column, as in
            // IX_Time24_SleepRecordCharID. They speed up joins from these columns to
            // sleeprecordchar. They also speed up the lookup the database performs on sleeprecord
            // when a sleeprecordchar row is deleted.
            CreateIndex("dbo.sleeprecord", "Time24_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time25_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time26_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time27_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time28_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time29_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time30_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time31_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time32_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time33_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time34_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time35_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time36_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time37_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time38_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time39_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time40_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time41_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time42_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time43_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time44_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time45_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time46_SleepRecordCharID");
            CreateIndex("dbo.sleeprecord", "Time47_SleepRecordCharID");
        }
        
        /// <summary>
        /// Reverses Up in the opposite order. SQL Server will not drop a column while an index or a
        /// foreign key constraint still depends on it. For that reason, the indexes and constraints
        /// are removed before any DropColumn runs. Running Down discards whatever values were
        /// stored in the 24 columns, and running Up again brings the columns back only as NULLs.
        /// </summary>
        public override void Down()
        {
            // Passing the column array makes Entity Framework derive the same IX_ name that
            // CreateIndex produced in Up. For example, { "Time47_SleepRecordCharID" } resolves to
            // IX_Time47_SleepRecordCharID. The loop runs from 47 down to 24, mirroring the order
            // in Up, although each index stands alone and does not depend on the others.
            DropIndex("dbo.sleeprecord", new[] { "Time47_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time46_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time45_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time44_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time43_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time42_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time41_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time40_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time39_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time38_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time37_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time36_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time35_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time34_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time33_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time32_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time31_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time30_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time29_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time28_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time27_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time26_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time25_SleepRecordCharID" });
            DropIndex("dbo.sleeprecord", new[] { "Time24_SleepRecordCharID" });
            // The constraint to drop is identified by the dependent table, the column and the
            // principal table. From these Entity Framework rebuilds the FK_ name generated in Up.
            // After this group runs, rows in sleeprecordchar no longer have any references held
            // against them from these columns.
            DropForeignKey("dbo.sleeprecord", "Time47_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time46_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time45_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time44_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time43_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time42_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time41_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time40_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time39_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time38_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time37_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time36_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time35_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time34_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time33_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time32_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time31_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time30_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time29_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time28_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time27_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time26_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time25_SleepRecordCharID", "dbo.sleeprecordchar");
            DropForeignKey("dbo.sleeprecord", "Time24_SleepRecordCharID", "dbo.sleeprecordchar");
            // Columns are dropped only after their index and constraint are gone, which is why
            // this group comes last. Once these statements run, the sleeprecord table has the same
            // shape it had before Up. Any code or data that still uses Time24 through Time47 must
            // be removed before rolling back past this migration.
            DropColumn("dbo.sleeprecord", "Time47_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time46_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time45_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time44_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time43_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time42_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time41_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time40_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time39_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time38_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time37_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time36_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time35_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time34_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time33_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time32_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time31_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time30_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time29_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time28_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time27_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time26_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time25_SleepRecordCharID");
            DropColumn("dbo.sleeprecord", "Time24_SleepRecordCharID");
        }
    }
}

/*
 * Extends the preopquestionnaire table with answers about stairs on four levels (basement, main,
 * upper and other) and can remove them again. Up adds six columns per level: five non-nullable
 * booleans for railing choices and one single-character count. Down drops the same twenty-four
 * columns in the opposite order. The migration runner reads this migration's identity and target
 * model through the IMigrationMetadata members, which draw on an embedded resource for this class.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    /// <summary>
    /// Entity Framework calls Up when applying this migration and Down when rolling it back, and
    /// identifies it through the explicitly implemented metadata members.
    /// </summary>
    public sealed class PreOp_Update5 : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Resources are looked up under this type's full name in its own assembly; if the resource
        /// set lacks an entry, GetString returns null.
        /// </summary>
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(PreOp_Update5));
        
        /// <summary>
        /// Fixed identifier recorded in the migrations history; its numeric prefix orders this
        /// migration among the others, so changing the string after it has been applied would make
        /// it look unapplied.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "202209082226261_PreOp_Update5"; }
        }
        
        /// <summary>
        /// Returns null, so this class supplies no source model of its own.
        /// </summary>
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        /// <summary>
        /// The target model snapshot is read from the resource entry named "Target" rather than
        /// held in code.
        /// </summary>
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        /// <summary>
        /// Adds every column in one pass; if a column name already exists on the table, the step
        /// fails.
        /// </summary>
        public override void Up()
        {
            // Each railing option is a separate non-nullable flag rather than one coded value, so
            // the schema lets a row mark several options; the same five-flag pattern repeats for
            // each level.
            AddColumn("dbo.preopquestionnaire", "AccessLevelBasementStairsNoRailingsNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "AccessLevelBasementStairsYesRailingsNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "AccessLevelBasementStairsYesRailingsBoth", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "AccessLevelBasementStairsYesRailingsRight", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "AccessLevelBasementStairsYesRailingsLeft", c => c.Boolean(nullable: false));
            // The count is stored as char(1), non-Unicode and fixed-length, so exactly one
            // character fits, for example "3" but not "12"; no nullable argument is given, so the
            // column accepts null.
            AddColumn("dbo.preopquestionnaire", "AccessLevelBasementStairsCount", c => c.String(maxLength: 1, fixedLength: true, unicode: false, storeType: "char"));
            // The main level repeats the basement layout with identical suffixes, which Down must
            // match name for name.
            AddColumn("dbo.preopquestionnaire", "AccessLevelMainStairsNoRailingsNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "AccessLevelMainStairsYesRailingsNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "AccessLevelMainStairsYesRailingsBoth", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "AccessLevelMainStairsYesRailingsRight", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "AccessLevelMainStairsYesRailingsLeft", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "AccessLevelMainStairsCount", c => c.String(maxLength: 1, fixedLength: true, unicode: false, storeType: "char"));
            AddColumn("dbo.preopquestionnaire", "AccessLevelUpperStairsNoRailingsNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "AccessLevelUpperStairsYesRailingsNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "AccessLevelUpperStairsYesRailingsBoth", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "AccessLevelUpperStairsYesRailingsRight", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "AccessLevelUpperStairsYesRailingsLeft", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "AccessLevelUpperStairsCount", c => c.String(maxLength: 1, fixedLength: true, unicode: false, storeType: "char"));
            AddColumn("dbo.preopquestionnaire", "AccessLevelOtherStairsNoRailingsNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "AccessLevelOtherStairsYesRailingsNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "AccessLevelOtherStairsYesRailingsBoth", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "AccessLevelOtherStairsYesRailingsRight", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "AccessLevelOtherStairsYesRailingsLeft", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "AccessLevelOtherStairsCount", c => c.String(maxLength: 1, fixedLength: true, unicode: false, storeType: "char"));
        }
        
        /// <summary>
        /// Reverses Up by dropping exactly the twenty-four columns it added, which discards any
        /// answers stored in them.
        /// </summary>
        public override void Down()
        {
            // Drops run from the last added column back to the first, mirroring Up; a name here
            // that differs from Up would leave a column behind or fail on one that does not exist.
            DropColumn("dbo.preopquestionnaire", "AccessLevelOtherStairsCount");
            DropColumn("dbo.preopquestionnaire", "AccessLevelOtherStairsYesRailingsLeft");
            DropColumn("dbo.preopquestionnaire", "AccessLevelOtherStairsYesRailingsRight");
            DropColumn("dbo.preopquestionnaire", "AccessLevelOtherStairsYesRailingsBoth");
            DropColumn("dbo.preopquestionnaire", "AccessLevelOtherStairsYesRailingsNo");
            DropColumn("dbo.preopquestionnaire", "AccessLevelOtherStairsNoRailingsNo");
            DropColumn("dbo.preopquestionnaire", "AccessLevelUpperStairsCount");
            DropColumn("dbo.preopquestionnaire", "AccessLevelUpperStairsYesRailingsLeft");
            DropColumn("dbo.preopquestionnaire", "AccessLevelUpperStairsYesRailingsRight");
            DropColumn("dbo.preopquestionnaire", "AccessLevelUpperStairsYesRailingsBoth");
            DropColumn("dbo.preopquestionnaire", "AccessLevelUpperStairsYesRailingsNo");
            DropColumn("dbo.preopquestionnaire", "AccessLevelUpperStairsNoRailingsNo");
            DropColumn("dbo.preopquestionnaire", "AccessLevelMainStairsCount");
            DropColumn("dbo.preopquestionnaire", "AccessLevelMainStairsYesRailingsLeft");
            DropColumn("dbo.preopquestionnaire", "AccessLevelMainStairsYesRailingsRight");
            DropColumn("dbo.preopquestionnaire", "AccessLevelMainStairsYesRailingsBoth");
            DropColumn("dbo.preopquestionnaire", "AccessLevelMainStairsYesRailingsNo");
            DropColumn("dbo.preopquestionnaire", "AccessLevelMainStairsNoRailingsNo");
            DropColumn("dbo.preopquestionnaire", "AccessLevelBasementStairsCount");
            DropColumn("dbo.preopquestionnaire", "AccessLevelBasementStairsYesRailingsLeft");
            DropColumn("dbo.preopquestionnaire", "AccessLevelBasementStairsYesRailingsRight");
            DropColumn("dbo.preopquestionnaire", "AccessLevelBasementStairsYesRailingsBoth");
            DropColumn("dbo.preopquestionnaire", "AccessLevelBasementStairsYesRailingsNo");
            DropColumn("dbo.preopquestionnaire", "AccessLevelBasementStairsNoRailingsNo");
        }
    }
}

/*
 * Extends the brisatrafollowupform table with sixteen follow-up columns through Entity Framework's
 * code-first migrations, which call Up when applying and Down when reverting. Twelve answers are
 * non-Unicode strings that may be null, and four are non-nullable booleans. The explicit
 * IMigrationMetadata members give the migrator this migration's Id and its target model snapshot,
 * which is read from the class's own embedded resources.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    /// <summary>
    /// Adds follow-up answers to brisatrafollowupform. The pain and duration answers are free text,
    /// so the table enforces no numeric range on them.
    /// </summary>
    public sealed class BRISATRAFollow1 : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Resources embedded under this class's type name; Target reads its snapshot string from
        /// here, so the resource file has to carry a "Target" entry.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(BRISATRAFollow1));
        
        /// <summary>
        /// Entity Framework orders migrations by this Id and records it in its history table, so
        /// changing the string makes an applied migration look new.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "202212232222351_BRISATRAFollow1"; }
        }
        
        string IMigrationMetadata.Source
        {
            // Null means no source model snapshot is kept with this migration.
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            // Model snapshot after this migration, compared with the current model when the next
            // migration is scaffolded.
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            // No length is given, so each column takes the provider's default string size;
            // unicode: false asks for a non-Unicode type, and existing rows get null.
            AddColumn("dbo.brisatrafollowupform", "BackPainAtBest", c => c.String(unicode: false));
            AddColumn("dbo.brisatrafollowupform", "BackPainAtWorst", c => c.String(unicode: false));
            AddColumn("dbo.brisatrafollowupform", "LegPainAtBest", c => c.String(unicode: false));
            AddColumn("dbo.brisatrafollowupform", "LegPainAtWorst", c => c.String(unicode: false));
            AddColumn("dbo.brisatrafollowupform", "HowLongSitComfortably", c => c.String(unicode: false));
            AddColumn("dbo.brisatrafollowupform", "HowLongStandComfortably", c => c.String(unicode: false));
            AddColumn("dbo.brisatrafollowupform", "HowLongWalkComfortably", c => c.String(unicode: false));
            AddColumn("dbo.brisatrafollowupform", "HowLongSleepComfortably", c => c.String(unicode: false));
            AddColumn("dbo.brisatrafollowupform", "LowBackPain", c => c.String(unicode: false));
            AddColumn("dbo.brisatrafollowupform", "LegPain", c => c.String(unicode: false));
            AddColumn("dbo.brisatrafollowupform", "NumbLegOrFoot", c => c.String(unicode: false));
            AddColumn("dbo.brisatrafollowupform", "WeaknessInLegOrFoot", c => c.String(unicode: false));
            // These four flags are non-nullable, so every row holds true or false, unlike the
            // string answers above.
            AddColumn("dbo.brisatrafollowupform", "PainIsImproving", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatrafollowupform", "PainIsStayingTheSame", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatrafollowupform", "PainIsGettingWorse", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatrafollowupform", "WrokoutNone", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            // Removes exactly the sixteen columns Up adds, in reverse order; any answers stored in
            // them are lost on downgrade.
            DropColumn("dbo.brisatrafollowupform", "WrokoutNone");
            DropColumn("dbo.brisatrafollowupform", "PainIsGettingWorse");
            DropColumn("dbo.brisatrafollowupform", "PainIsStayingTheSame");
            DropColumn("dbo.brisatrafollowupform", "PainIsImproving");
            DropColumn("dbo.brisatrafollowupform", "WeaknessInLegOrFoot");
            DropColumn("dbo.brisatrafollowupform", "NumbLegOrFoot");
            DropColumn("dbo.brisatrafollowupform", "LegPain");
            DropColumn("dbo.brisatrafollowupform", "LowBackPain");
            DropColumn("dbo.brisatrafollowupform", "HowLongSleepComfortably");
            DropColumn("dbo.brisatrafollowupform", "HowLongWalkComfortably");
            DropColumn("dbo.brisatrafollowupform", "HowLongStandComfortably");
            DropColumn("dbo.brisatrafollowupform", "HowLongSitComfortably");
            DropColumn("dbo.brisatrafollowupform", "LegPainAtWorst");
            DropColumn("dbo.brisatrafollowupform", "LegPainAtBest");
            DropColumn("dbo.brisatrafollowupform", "BackPainAtWorst");
            DropColumn("dbo.brisatrafollowupform", "BackPainAtBest");
        }
    }
}

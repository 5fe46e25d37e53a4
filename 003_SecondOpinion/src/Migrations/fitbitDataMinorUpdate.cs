/*
 * Migration on fitbitactivity that replaces the Duration column with DurationMinutes. Down swaps
 * them back.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class fitbitDataMinorUpdate : DbMigration
    {
        public override void Up()
        {
            // Adds the new column before dropping the old one, and no values are copied across.
            AddColumn("dbo.fitbitactivity", "DurationMinutes", c => c.Int(nullable: false));
            DropColumn("dbo.fitbitactivity", "Duration");
        }
        
        public override void Down()
        {
            AddColumn("dbo.fitbitactivity", "Duration", c => c.Int(nullable: false));
            DropColumn("dbo.fitbitactivity", "DurationMinutes");
        }
    }
}

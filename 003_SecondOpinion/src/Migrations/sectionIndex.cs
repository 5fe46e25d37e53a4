/*
 * Adds a required integer SectionIndex column to dbo.preopquestionnaire in Up, and Down drops it
 * again, losing any values stored there.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class sectionIndex : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.preopquestionnaire", "SectionIndex", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.preopquestionnaire", "SectionIndex");
        }
    }
}

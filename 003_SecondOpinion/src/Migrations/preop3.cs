/*
 * Replaces eight walk-in shower columns on dbo.preopquestionnaire with three new boolean columns:
 * Up adds the three and drops the eight, and Down adds the eight back and drops the three. Neither
 * direction copies values between the old and new columns.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class preop3 : DbMigration
    {
        public override void Up()
        {
            // Each new column is non-nullable and starts with no value taken from the dropped
            // columns; the answers held in the eight old Yes/No columns are discarded by the drops
            // below.
            AddColumn("dbo.preopquestionnaire", "ShowerTypeWalkInShowerSlidingDoorAndCurtainsNone", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeWalkInShowerCurtainsYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeWalkInShowerSlidingDoorsYes", c => c.Boolean(nullable: false));
            DropColumn("dbo.preopquestionnaire", "ShowerTypeWalkInCurtainYes");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeWalkInCurtainNo");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeWalkInSlidingDoorsYes");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeWalkInSlidingDoorsNo");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeWalkInTubCurtainYes");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeWalkInTubCurtainNo");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeWalkInTubSlidingDoorsYes");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeWalkInTubSlidingDoorsNo");
        }
        
        public override void Down()
        {
            // Restores the eight old columns as non-nullable booleans, but with no data: whatever
            // Up dropped is not brought back, and the three newer columns' values are lost when
            // they are dropped below.
            AddColumn("dbo.preopquestionnaire", "ShowerTypeWalkInTubSlidingDoorsNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeWalkInTubSlidingDoorsYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeWalkInTubCurtainNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeWalkInTubCurtainYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeWalkInSlidingDoorsNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeWalkInSlidingDoorsYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeWalkInCurtainNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeWalkInCurtainYes", c => c.Boolean(nullable: false));
            // Dropped in the reverse of the order Up added them.
            DropColumn("dbo.preopquestionnaire", "ShowerTypeWalkInShowerSlidingDoorsYes");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeWalkInShowerCurtainsYes");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeWalkInShowerSlidingDoorAndCurtainsNone");
        }
    }
}

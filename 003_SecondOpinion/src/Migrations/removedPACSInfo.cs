/*
 * Drops the three PACS columns from dbo.Site, and its Down step recreates them.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class removedPACSInfo : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.Site", "PACSAET");
            DropColumn("dbo.Site", "PACSAddress");
            DropColumn("dbo.Site", "PACSPort");
        }
        
        /// <summary>
        /// Down adds the columns back in reverse order as non-nullable strings, but the values
        /// removed by Up are not restored.
        /// </summary>
        public override void Down()
        {
            AddColumn("dbo.Site", "PACSPort", c => c.String(nullable: false));
            AddColumn("dbo.Site", "PACSAddress", c => c.String(nullable: false));
            AddColumn("dbo.Site", "PACSAET", c => c.String(nullable: false));
        }
    }
}

/*
 * Schema migration that adds a non-Unicode Summary string column to dbo.template; Down drops it
 * again.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class Template : DbMigration
    {
        public override void Up()
        {
			AddColumn("dbo.template", "Summary", c => c.String(unicode: false));
		}
        
        public override void Down()
        {
			// Any Summary values stored since Up ran are lost with the column.
			DropColumn("dbo.template", "Summary");
		}
    }
}

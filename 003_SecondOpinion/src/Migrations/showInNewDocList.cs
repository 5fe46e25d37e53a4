/*
 * Adds a required ShowInNewDocList boolean column to documenttype with a default of true, and Down
 * drops it.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class showInNewDocList : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.documenttype", "ShowInNewDocList", c => c.Boolean(nullable: false, defaultValue: true));
            // Runs after AddColumn and explicitly sets true on every row whose documenttypeid is
            // non-negative.
            Sql("update `documenttype` set `ShowInNewDocList`=true where `documenttypeid`>=0;");
        }
        
        public override void Down()
        {
            DropColumn("dbo.documenttype", "ShowInNewDocList");
        }
    }
}

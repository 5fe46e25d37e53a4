/*
 * Adds a required PluginName text column to the Audit table on Up; Down drops it, losing the
 * values it held.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PluginNameToAudit : DbMigration
    {
        public override void Up()
        {
            AddColumn("Audit", "PluginName", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("Audit", "PluginName");
        }
    }
}

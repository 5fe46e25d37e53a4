/*
 * Adds a required integer PluginID column to the Audit table. Down drops that column again, which
 * discards its values.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class PluginIDToAudit : DbMigration
    {
        public override void Up()
        {
            AddColumn("Audit", "PluginID", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("Audit", "PluginID");
        }
    }
}

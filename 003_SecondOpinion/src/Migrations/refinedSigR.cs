/*
 * Swaps SigRConnection's ConId and Group columns for ConnectionId and DashGroup without copying
 * values, so old column data is lost.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class refinedSigR : DbMigration
    {
        public override void Up()
        {
            AddColumn("SigRConnection", "ConnectionId", c => c.String());
            AddColumn("SigRConnection", "DashGroup", c => c.String());
            DropColumn("SigRConnection", "ConId");
            DropColumn("SigRConnection", "Group");
        }
        
        public override void Down()
        {
            // Restores the old columns empty; values in the new ones are dropped, not copied back.
            AddColumn("SigRConnection", "Group", c => c.String());
            AddColumn("SigRConnection", "ConId", c => c.String());
            DropColumn("SigRConnection", "DashGroup");
            DropColumn("SigRConnection", "ConnectionId");
        }
    }
}

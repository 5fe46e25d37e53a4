/*
 * Adds a required ChatTopicGroup text column to dbo.sigrconnection in Up, and Down drops it again
 * along with whatever values it held.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ChatTopicGroupForSignalR : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.sigrconnection", "ChatTopicGroup", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.sigrconnection", "ChatTopicGroup");
        }
    }
}

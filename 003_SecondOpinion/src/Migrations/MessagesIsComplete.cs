/*
 * Adds a required boolean IsComplete column to the topic table; Down drops it, discarding the
 * stored flags.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class MessagesIsComplete : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.topic", "IsComplete", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.topic", "IsComplete");
        }
    }
}

/*
 * Entity Framework migration that adds broadcast messaging: Up creates a message table, each row
 * optionally tied to an author user, plus a join table pairing messages with users. Down undoes
 * both in reverse order.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class broadcastmessages : DbMigration
    {
        public override void Up()
        {
            // Author_UserID is nullable and has no cascade delete, so a message may have no
            // author, and a user still named as an author cannot be deleted until the message is
            // removed or its author cleared.
            CreateTable(
                "dbo.broadcastmessage",
                c => new
                    {
                        BroadcastMessageID = c.Int(nullable: false, identity: true),
                        messagecontent = c.String(nullable: false),
                        creationdatetime = c.DateTime(nullable: false),
                        lastedited = c.DateTime(nullable: false),
                        Author_UserID = c.Int(),
                    })
                .PrimaryKey(t => t.BroadcastMessageID)
                .ForeignKey("dbo.user", t => t.Author_UserID, cascadeDelete: false)
                .Index(t => t.Author_UserID);
            
            // The composite primary key stops one user from being linked twice to the same
            // message. Both keys cascade, so deleting a message or a user also removes its rows
            // here.
            CreateTable(
                "dbo.broadcastmessageusers",
                c => new
                    {
                        BroadcastMessage_BroadcastMessageID = c.Int(nullable: false),
                        User_UserID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.BroadcastMessage_BroadcastMessageID, t.User_UserID })
                .ForeignKey("dbo.broadcastmessage", t => t.BroadcastMessage_BroadcastMessageID, cascadeDelete: true)
                .ForeignKey("dbo.user", t => t.User_UserID, cascadeDelete: true)
                .Index(t => t.BroadcastMessage_BroadcastMessageID)
                .Index(t => t.User_UserID);
            
        }
        
        public override void Down()
        {
            // Foreign keys and then their indexes come off before the tables.
            DropForeignKey("dbo.broadcastmessageusers", "User_UserID", "dbo.user");
            DropForeignKey("dbo.broadcastmessageusers", "BroadcastMessage_BroadcastMessageID", "dbo.broadcastmessage");
            DropForeignKey("dbo.broadcastmessage", "Author_UserID", "dbo.user");
            DropIndex("dbo.broadcastmessageusers", new[] { "User_UserID" });
            DropIndex("dbo.broadcastmessageusers", new[] { "BroadcastMessage_BroadcastMessageID" });
            DropIndex("dbo.broadcastmessage", new[] { "Author_UserID" });
            // The join table must be dropped first because it references broadcastmessage.
            DropTable("dbo.broadcastmessageusers");
            DropTable("dbo.broadcastmessage");
        }
    }
}

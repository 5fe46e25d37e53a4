/*
 * Defines an Entity Framework schema migration for chat data. Up creates a thread table and three
 * child tables (recipients, messages and per-user read markers), each keyed to a thread by
 * ChatThreadID with cascading delete, then adds extra lookup indexes. Down undoes the same objects
 * in reverse dependency order, so the two methods must stay in step whenever a table, key or index
 * changes.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Chat : DbMigration
    {
        /// <summary>
        /// Creates the parent table first because the foreign keys declared on the later tables
        /// point at it.
        /// </summary>
        public override void Up()
        {
            // RecipientSignatureHash is capped at 64 characters so it can carry the index added
            // after the tables; the unbounded RecipientSignature column has no index.
            CreateTable(
                "dbo.chatthread",
                c => new
                    {
                        ChatThreadID = c.Int(nullable: false, identity: true),
                        CreatedByUserID = c.Int(nullable: false),
                        Subject = c.String(unicode: false),
                        RecipientSignature = c.String(unicode: false),
                        RecipientSignatureHash = c.String(maxLength: 64, unicode: false, storeType: "nvarchar"),
                        Status = c.Int(nullable: false),
                        CreatedDt = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.ChatThreadID);
            
            // Cascade delete means removing a chatthread row also removes its recipient rows;
            // RemovedByUserID and RemovedDt are the only nullable columns here.
            CreateTable(
                "dbo.chatthreadrecipient",
                c => new
                    {
                        ChatThreadRecipientID = c.Int(nullable: false, identity: true),
                        ChatThreadID = c.Int(nullable: false),
                        RecipientType = c.Int(nullable: false),
                        RecipientID = c.Int(nullable: false),
                        IsActive = c.Boolean(nullable: false),
                        IsMuted = c.Boolean(nullable: false),
                        AddedByUserID = c.Int(nullable: false),
                        RemovedByUserID = c.Int(),
                        AddedDt = c.DateTime(nullable: false),
                        RemovedDt = c.DateTime(),
                    })
                .PrimaryKey(t => t.ChatThreadRecipientID)
                .ForeignKey("dbo.chatthread", t => t.ChatThreadID, cascadeDelete: true)
                .Index(t => t.ChatThreadID);
            
            // Messages also cascade with their thread, so deleting one thread with 10 messages
            // removes all 10.
            CreateTable(
                "dbo.chatmessage",
                c => new
                    {
                        ChatMessageID = c.Int(nullable: false, identity: true),
                        ChatThreadID = c.Int(nullable: false),
                        SenderUserID = c.Int(nullable: false),
                        MessageText = c.String(unicode: false),
                        CreatedDt = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.ChatMessageID)
                .ForeignKey("dbo.chatthread", t => t.ChatThreadID, cascadeDelete: true)
                .Index(t => t.ChatThreadID);
            
            // The unique (ChatThreadID, UserID) index allows at most one read-marker row per user
            // per thread; inserting a second row for user 7 in thread 3 fails.
            // LastReadChatMessageID and LastReadDt are nullable, so a row may exist without a read
            // position.
            CreateTable(
                "dbo.chatthreaduserread",
                c => new
                    {
                        ChatThreadUserReadID = c.Int(nullable: false, identity: true),
                        ChatThreadID = c.Int(nullable: false),
                        UserID = c.Int(nullable: false),
                        LastReadChatMessageID = c.Int(),
                        LastReadDt = c.DateTime(),
                    })
                .PrimaryKey(t => t.ChatThreadUserReadID)
                .ForeignKey("dbo.chatthread", t => t.ChatThreadID, cascadeDelete: true)
                .Index(t => t.ChatThreadID)
                .Index(t => t.UserID)
                .Index(t => new { t.ChatThreadID, t.UserID }, unique: true);
            
            // Indexes on existing columns are created only after every CreateTable call has run.
            CreateIndex("dbo.chatthread", "RecipientSignatureHash");
            CreateIndex("dbo.chatthread", "CreatedByUserID");
            // The composite (RecipientType, RecipientID) index serves lookups that filter on both
            // columns, or on RecipientType alone, since it leads.
            CreateIndex("dbo.chatthreadrecipient", new[] { "RecipientType", "RecipientID" });
            CreateIndex("dbo.chatthreadrecipient", new[] { "ChatThreadID", "IsActive" });
            CreateIndex("dbo.chatmessage", new[] { "ChatThreadID", "CreatedDt" });
        }
        
        /// <summary>
        /// Reverses Up; running it removes every chat table together with its rows.
        /// </summary>
        public override void Down()
        {
            // Foreign keys are dropped first so that dropping chatthread is not blocked by rows or
            // keys that still reference it.
            DropForeignKey("dbo.chatthreaduserread", "ChatThreadID", "dbo.chatthread");
            DropForeignKey("dbo.chatmessage", "ChatThreadID", "dbo.chatthread");
            DropForeignKey("dbo.chatthreadrecipient", "ChatThreadID", "dbo.chatthread");
            DropIndex("dbo.chatthreaduserread", new[] { "ChatThreadID", "UserID" });
            DropIndex("dbo.chatthreaduserread", new[] { "UserID" });
            DropIndex("dbo.chatthreaduserread", new[] { "ChatThreadID" });
            DropIndex("dbo.chatmessage", new[] { "ChatThreadID", "CreatedDt" });
            DropIndex("dbo.chatmessage", new[] { "ChatThreadID" });
            DropIndex("dbo.chatthreadrecipient", new[] { "ChatThreadID", "IsActive" });
            DropIndex("dbo.chatthreadrecipient", new[] { "RecipientType", "RecipientID" });
            DropIndex("dbo.chatthreadrecipient", new[] { "ChatThreadID" });
            DropIndex("dbo.chatthread", new[] { "CreatedByUserID" });
            DropIndex("dbo.chatthread", new[] { "RecipientSignatureHash" });
            // Child tables are dropped before chatthread, which goes last.
            DropTable("dbo.chatthreaduserread");
            DropTable("dbo.chatmessage");
            DropTable("dbo.chatthreadrecipient");
            DropTable("dbo.chatthread");
        }
    }
}

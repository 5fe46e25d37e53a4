/*
 * Swaps the broadcastmessageusers join table, which links broadcast messages to users, for a
 * broadcastmessagepatients join table that links broadcast messages to patients. Up builds the new
 * table first and then drops the old one. Down rebuilds the old table in stages, around the
 * removal of the new one. The Target metadata for this migration comes from a resource that the
 * ResourceManager field reads.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    using S3DSEncDec;
    
    public sealed class broadcastmessages1 : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Looks up resources tied to this class; only the Target property reads from it.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(broadcastmessages1));
        
        public override void Up()
        {
            // Both foreign keys and both indexes on the old join table are removed before the
            // table itself is dropped at the end of Up.
            DropForeignKey("dbo.broadcastmessageusers", "BroadcastMessage_BroadcastMessageID", "dbo.broadcastmessage");
            DropForeignKey("dbo.broadcastmessageusers", "User_UserID", "dbo.user");
            DropIndex("dbo.broadcastmessageusers", new[] { "BroadcastMessage_BroadcastMessageID" });
            DropIndex("dbo.broadcastmessageusers", new[] { "User_UserID" });
            // Each pair of message ID and patient ID is the composite primary key, so a message
            // can be linked to a given patient only once. Deleting a message or a patient cascades
            // to its link rows. Each key column also gets its own index.
            CreateTable(
                "dbo.broadcastmessagepatients",
                c => new
                    {
                        BroadcastMessage_BroadcastMessageID = c.Int(nullable: false),
                        Patient_PatientID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.BroadcastMessage_BroadcastMessageID, t.Patient_PatientID })
                .ForeignKey("dbo.broadcastmessage", t => t.BroadcastMessage_BroadcastMessageID, cascadeDelete: true)
                .ForeignKey("dbo.patient", t => t.Patient_PatientID, cascadeDelete: true)
                .Index(t => t.BroadcastMessage_BroadcastMessageID)
                .Index(t => t.Patient_PatientID);
            
            // The old table is dropped without its rows being copied, so existing message-to-user
            // links are not turned into patient links.
            DropTable("dbo.broadcastmessageusers");
        }
        
        public override void Down()
        {
            // The old table is first re-created with only its composite key. Its indexes and
            // foreign keys are added last, after the new table is gone.
            CreateTable(
                "dbo.broadcastmessageusers",
                c => new
                    {
                        BroadcastMessage_BroadcastMessageID = c.Int(nullable: false),
                        User_UserID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.BroadcastMessage_BroadcastMessageID, t.User_UserID });
            
            // The new table's foreign keys and indexes are removed before the table is dropped,
            // which mirrors the order used in Up.
            DropForeignKey("dbo.broadcastmessagepatients", "BroadcastMessage_BroadcastMessageID", "dbo.broadcastmessage");
            DropForeignKey("dbo.broadcastmessagepatients", "Patient_PatientID", "dbo.patient");
            DropIndex("dbo.broadcastmessagepatients", new[] { "Patient_PatientID" });
            DropIndex("dbo.broadcastmessagepatients", new[] { "BroadcastMessage_BroadcastMessageID" });
            DropTable("dbo.broadcastmessagepatients");
            // The restored indexes and the cascade-delete foreign keys to user and
            // broadcastmessage match the old table's earlier setup.
            CreateIndex("dbo.broadcastmessageusers", "User_UserID");
            CreateIndex("dbo.broadcastmessageusers", "BroadcastMessage_BroadcastMessageID");
            AddForeignKey("dbo.broadcastmessageusers", "User_UserID", "dbo.user", "UserID", cascadeDelete: true);
            AddForeignKey("dbo.broadcastmessageusers", "BroadcastMessage_BroadcastMessageID", "dbo.broadcastmessage", "BroadcastMessageID", cascadeDelete: true);
        }
        
        string IMigrationMetadata.Id
        {
            get { return "202301122258489_broadcastmessages1"; }
        }
        
        /// <summary>
        /// Returns null, so no source model is supplied.
        /// </summary>
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            // Reads the entry named Target from this class's resources.
            get { return Resources.GetString("Target"); }
        }
    }
}

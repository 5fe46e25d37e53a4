/*
 * Defines an Entity Framework 6 migration that adds a topic table and a topicmessage table, each
 * with an identity key and nullable foreign keys, and removes them again on rollback. Up builds
 * both tables with their keys and indexes, and Down reverses this by removing indexes and
 * constraints before the tables. The migration metadata identifies it to the migrations history
 * and supplies the stored target model from the class's resources.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed class TopicMessagesInitial : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Looks up resources embedded under this class's type name; only the Target entry is read
        /// from it.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(TopicMessagesInitial));
        
        string IMigrationMetadata.Id
        {
            // Identifier recorded in the migrations history table; its leading digits order it
            // among the other migrations.
            get { return "202210272332332_TopicMessagesInitial"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            // The foreign key columns are nullable ints, so a topic may have no patient or author,
            // and the dbo.patient and dbo.user tables must already exist for these constraints.
            CreateTable(
                "dbo.topic",
                c => new
                    {
                        TopicID = c.Int(nullable: false, identity: true),
                        TopicTitle = c.String(nullable: false),
                        Content = c.String(nullable: false),
                        TimePosted = c.DateTime(nullable: false),
                        LastUpdatedAt = c.DateTime(nullable: false),
                        Patient_PatientID = c.Int(),
                        Author_UserID = c.Int(),
                    })
                .PrimaryKey(t => t.TopicID)
                .ForeignKey("dbo.patient", t => t.Patient_PatientID)
                .ForeignKey("dbo.user", t => t.Author_UserID)
                .Index(t => t.Patient_PatientID)
                .Index(t => t.Author_UserID);
            
            // This table is created after dbo.topic because its Topic_TopicID constraint
            // references that table.
            CreateTable(
                "dbo.topicmessage",
                c => new
                    {
                        TopicMessageID = c.Int(nullable: false, identity: true),
                        Content = c.String(nullable: false),
                        TimePosted = c.DateTime(nullable: false),
                        LastUpdatedAt = c.DateTime(nullable: false),
                        Author_UserID = c.Int(),
                        Topic_TopicID = c.Int(),
                    })
                .PrimaryKey(t => t.TopicMessageID)
                .ForeignKey("dbo.user", t => t.Author_UserID)
                .ForeignKey("dbo.topic", t => t.Topic_TopicID)
                .Index(t => t.Author_UserID)
                .Index(t => t.Topic_TopicID);
            
        }
        
        public override void Down()
        {
            DropIndex("dbo.topicmessage", new[] { "Topic_TopicID" });
            DropIndex("dbo.topicmessage", new[] { "Author_UserID" });
            DropIndex("dbo.topic", new[] { "Author_UserID" });
            DropIndex("dbo.topic", new[] { "Patient_PatientID" });
            // Constraints are dropped before the tables so that no remaining reference blocks a
            // drop, and topicmessage, the referencing table, is removed first.
            DropForeignKey("dbo.topicmessage", "Topic_TopicID", "dbo.topic");
            DropForeignKey("dbo.topicmessage", "Author_UserID", "dbo.user");
            DropForeignKey("dbo.topic", "Author_UserID", "dbo.user");
            DropForeignKey("dbo.topic", "Patient_PatientID", "dbo.patient");
            DropTable("dbo.topicmessage");
            DropTable("dbo.topic");
        }
    }
}

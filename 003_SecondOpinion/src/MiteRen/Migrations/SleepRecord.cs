/*
 * Entity Framework migration that creates dbo.sleeprecord with an identity key, a required boolean
 * for confusion about the time of day and a required integer hours count. Each row links to
 * dbo.document through an optional indexed foreign key, and Down reverses all of this.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
 
namespace MiteRen.Migrations
{
    public sealed class SleepRecord : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SleepRecord));

        public SleepRecord()
        {
             
        }

        string IMigrationMetadata.Id
        {
            // EF writes this Id to its history table once Up succeeds, and checks it to skip this
            // step or roll it back.
            get { return "202107071819535_SleepRecord"; }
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
            // Document_DocumentID is the only nullable column, so a sleep record need not belong
            // to a document. HoursSlept has no range set here, so any int value is accepted.
            CreateTable(
                "dbo.sleeprecord",
                c => new
                    {
                        SleepRecordID = c.Int(nullable: false, identity: true),
                        IsConfusedAboutTimeOfDay = c.Boolean(nullable: false),
                        HoursSlept = c.Int(nullable: false),
                        Document_DocumentID = c.Int(),
                    })
                .PrimaryKey(t => t.SleepRecordID)
                .ForeignKey("dbo.document", t => t.Document_DocumentID)
                .Index(t => t.Document_DocumentID);
            
        }
        
        public override void Down()
        {
            DropIndex("dbo.sleeprecord", new[] { "Document_DocumentID" });
            DropForeignKey("dbo.sleeprecord", "Document_DocumentID", "dbo.document");
            DropTable("dbo.sleeprecord");
        }
    }
}

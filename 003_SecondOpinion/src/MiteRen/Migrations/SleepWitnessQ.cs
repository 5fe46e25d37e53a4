/*
 * Entity Framework migration that creates dbo.sleepwitnessQ, holding a required witnessed-apnea
 * flag and a required tiredness frequency integer. Each row links to dbo.document through an
 * optional indexed foreign key, and Down drops the index, the foreign key and the table in that
 * order.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
 
namespace MiteRen.Migrations
{
    public sealed class SleepWitnessQ : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(SleepWitnessQ));

        public SleepWitnessQ()
        {
             
        }

        string IMigrationMetadata.Id
        {
            get { return "202106292045473_SleepWitnessQ"; }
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
            // The table name keeps its capital Q, and Down refers to it with the same casing.
            CreateTable(
                "dbo.sleepwitnessQ",
                c => new
                    {
                        SleepWitnessQID = c.Int(nullable: false, identity: true),
                        WitnessObstructiveApneaEventsDuringSleep = c.Boolean(nullable: false),
                        FrequencyOfTiredness = c.Int(nullable: false),
                        Document_DocumentID = c.Int(),
                    })
                .PrimaryKey(t => t.SleepWitnessQID)
                .ForeignKey("dbo.document", t => t.Document_DocumentID)
                .Index(t => t.Document_DocumentID);
            
        }
        
        public override void Down()
        {
            // Undoes Up in reverse order: the index, then the foreign key, then the table.
            DropIndex("dbo.sleepwitnessQ", new[] { "Document_DocumentID" });
            DropForeignKey("dbo.sleepwitnessQ", "Document_DocumentID", "dbo.document");
            DropTable("dbo.sleepwitnessQ");
        }
    }
}

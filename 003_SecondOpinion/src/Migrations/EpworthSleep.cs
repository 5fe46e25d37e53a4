/*
 * Entity Framework 6 migration that creates the epsleepscale table, holding integer answers, a
 * total score, a draft flag and two timestamps, with each row optionally tied to a document row.
 * It also adds an integer isDraft column to document, and Down undoes both changes.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class EpworthSleep : DbMigration
    {
        public override void Up()
        {
            // Document_DocumentID is the only nullable column, so a row can exist without a
            // document; the foreign key has no cascade delete, so the constraint refuses to delete
            // a document row that is still referenced.
            CreateTable(
                "dbo.epsleepscale",
                c => new
                    {
                        EpworthSleepinessScaleID = c.Int(nullable: false, identity: true),
                        DateSittingReading = c.Int(nullable: false),
                        SittingWhileWatchingTV = c.Int(nullable: false),
                        PassengerInAMotorVehicle = c.Int(nullable: false),
                        ConversationTalking = c.Int(nullable: false),
                        AsPublicTransport = c.Int(nullable: false),
                        SittingAndHavingARest = c.Int(nullable: false),
                        SittingQuietlyAfterAMeal = c.Int(nullable: false),
                        CarWithTraffic = c.Int(nullable: false),
                        IsDraft = c.Boolean(nullable: false),
                        TotalScore = c.Int(nullable: false),
                        GenericSaveTime = c.DateTime(nullable: false),
                        GenericCompleteTime = c.DateTime(nullable: false),
                        Document_DocumentID = c.Int(),
                    })
                .PrimaryKey(t => t.EpworthSleepinessScaleID)
                .ForeignKey("dbo.document", t => t.Document_DocumentID)
                .Index(t => t.Document_DocumentID);
            
            AddColumn("dbo.document", "isDraft", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            // The foreign key and then its index on epsleepscale are removed before the table
            // itself is dropped.
            DropForeignKey("dbo.epsleepscale", "Document_DocumentID", "dbo.document");
            DropIndex("dbo.epsleepscale", new[] { "Document_DocumentID" });
            // The isDraft column on document does not depend on epsleepscale, so this drop could
            // go anywhere in Down; the values stored in it are lost.
            DropColumn("dbo.document", "isDraft");
            DropTable("dbo.epsleepscale");
        }
    }
}

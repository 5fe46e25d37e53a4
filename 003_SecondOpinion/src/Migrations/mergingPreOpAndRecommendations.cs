/*
 * Extends the preopquestionnaire table with nine columns on upgrade and removes them again on
 * downgrade. Four required boolean NCI flags each pair with an optional non-unicode
 * AltRecommendations text column for the same topic, and a required RequestParkingPermit flag
 * completes the set.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class mergingPreOpAndRecommendations : DbMigration
    {
        public override void Up()
        {
            // The four NCI flags are non-nullable, so rows already in the table must receive a
            // value for them when these columns are added.
            AddColumn("dbo.preopquestionnaire", "NCIResourcesToSupportRecovery", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "NCITypeOfResidence", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "NCIHomeHealthEquipment", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "NCIPatientConcerns", c => c.Boolean(nullable: false));
            // These text columns stay nullable, so existing questionnaires simply hold no
            // recommendation text after the upgrade.
            AddColumn("dbo.preopquestionnaire", "AltRecommendationsResourcesToSupportRecovery", c => c.String(unicode: false));
            AddColumn("dbo.preopquestionnaire", "AltRecommendationsTypeOfResidence", c => c.String(unicode: false));
            AddColumn("dbo.preopquestionnaire", "AltRecommendationsHomeHealthEquipment", c => c.String(unicode: false));
            AddColumn("dbo.preopquestionnaire", "AltRecommendationsPatientConcerns", c => c.String(unicode: false));
            AddColumn("dbo.preopquestionnaire", "RequestParkingPermit", c => c.Boolean(nullable: false));

        }

        public override void Down()
        {
            // Columns are dropped in the reverse of the order they were added, and any answers
            // saved in them are lost.
            DropColumn("dbo.preopquestionnaire", "RequestParkingPermit");
            DropColumn("dbo.preopquestionnaire", "AltRecommendationsPatientConcerns");
            DropColumn("dbo.preopquestionnaire", "AltRecommendationsHomeHealthEquipment");
            DropColumn("dbo.preopquestionnaire", "AltRecommendationsTypeOfResidence");
            DropColumn("dbo.preopquestionnaire", "AltRecommendationsResourcesToSupportRecovery");
            DropColumn("dbo.preopquestionnaire", "NCIPatientConcerns");
            DropColumn("dbo.preopquestionnaire", "NCIHomeHealthEquipment");
            DropColumn("dbo.preopquestionnaire", "NCITypeOfResidence");
            DropColumn("dbo.preopquestionnaire", "NCIResourcesToSupportRecovery");

        }
    }
}

/*
 * Adds seven columns to the preopquestionnairesummaryandrecommendations table and removes them on
 * rollback. Up adds three non-nullable boolean NCI flags, a matching non-Unicode string column for
 * each of the same three topics, and a non-nullable boolean parking permit flag. Down drops those
 * seven columns in the reverse order.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PreOpQSummaryAndRecs : DbMigration
    {
        public override void Up()
        {
            // Each boolean column is declared without nullable values, so every row must hold true
            // or false.
            AddColumn("dbo.preopquestionnairesummaryandrecommendations", "NCIResourcesToSupportRecovery", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnairesummaryandrecommendations", "NCITypeOfResidence", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnairesummaryandrecommendations", "NCIHomeHealthEquipment", c => c.Boolean(nullable: false));
            // String columns leave nullable at its default, so existing rows can hold null, and
            // unicode false asks for a non-Unicode text type.
            AddColumn("dbo.preopquestionnairesummaryandrecommendations", "AltRecommendationsResourcesToSupportRecovery", c => c.String(unicode: false));
            AddColumn("dbo.preopquestionnairesummaryandrecommendations", "AltRecommendationsTypeOfResidence", c => c.String(unicode: false));
            AddColumn("dbo.preopquestionnairesummaryandrecommendations", "AltRecommendationsHomeHealthEquipment", c => c.String(unicode: false));
            AddColumn("dbo.preopquestionnairesummaryandrecommendations", "RequestParkingPermit", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            // Dropping a column discards whatever values it held, so rolling back loses that data.
            DropColumn("dbo.preopquestionnairesummaryandrecommendations", "RequestParkingPermit");
            DropColumn("dbo.preopquestionnairesummaryandrecommendations", "AltRecommendationsHomeHealthEquipment");
            DropColumn("dbo.preopquestionnairesummaryandrecommendations", "AltRecommendationsTypeOfResidence");
            DropColumn("dbo.preopquestionnairesummaryandrecommendations", "AltRecommendationsResourcesToSupportRecovery");
            DropColumn("dbo.preopquestionnairesummaryandrecommendations", "NCIHomeHealthEquipment");
            DropColumn("dbo.preopquestionnairesummaryandrecommendations", "NCITypeOfResidence");
            DropColumn("dbo.preopquestionnairesummaryandrecommendations", "NCIResourcesToSupportRecovery");
        }
    }
}

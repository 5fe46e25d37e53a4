/*
 * Replaces two columns of the pre-op questionnaire summary table with renamed ones. The Boolean
 * cbNCIPatientConcerns becomes NCIPatientConcerns, and the text column
 * txtAltRecommendationsPatientConcerns becomes AltRecommendationsPatientConcerns. Down restores
 * the prefixed pair.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PreOpQSummaryMore2 : DbMigration
    {
        public override void Up()
        {
            // The new columns are added before the old ones are dropped. No step copies values
            // across, so existing rows carry nothing over from the dropped columns.
            AddColumn("dbo.preopquestionnairesummaryandrecommendations", "NCIPatientConcerns", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnairesummaryandrecommendations", "AltRecommendationsPatientConcerns", c => c.String(unicode: false));
            DropColumn("dbo.preopquestionnairesummaryandrecommendations", "cbNCIPatientConcerns");
            DropColumn("dbo.preopquestionnairesummaryandrecommendations", "txtAltRecommendationsPatientConcerns");
        }
        
        public override void Down()
        {
            // Down mirrors Up in reverse, again without copying any values.
            AddColumn("dbo.preopquestionnairesummaryandrecommendations", "txtAltRecommendationsPatientConcerns", c => c.String(unicode: false));
            AddColumn("dbo.preopquestionnairesummaryandrecommendations", "cbNCIPatientConcerns", c => c.Boolean(nullable: false));
            DropColumn("dbo.preopquestionnairesummaryandrecommendations", "AltRecommendationsPatientConcerns");
            DropColumn("dbo.preopquestionnairesummaryandrecommendations", "NCIPatientConcerns");
        }
    }
}

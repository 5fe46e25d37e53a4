namespace MiteRen.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Resources;
    
    public sealed partial class PreOpQSummaryMore : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.preopquestionnairesummaryandrecommendations", "cbNCIPatientConcerns", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnairesummaryandrecommendations", "txtAltRecommendationsPatientConcerns", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.preopquestionnairesummaryandrecommendations", "txtAltRecommendationsPatientConcerns");
            DropColumn("dbo.preopquestionnairesummaryandrecommendations", "cbNCIPatientConcerns");
        }
    }
}

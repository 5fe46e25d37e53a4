/*
 * Adds a required string Date column to the preop questionnaire summary-and-recommendations table,
 * and Down drops it again, so the two methods are exact inverses.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PreOpQSummaryDate : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.preopquestionnairesummaryandrecommendations", "Date", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.preopquestionnairesummaryandrecommendations", "Date");
        }
    }
}

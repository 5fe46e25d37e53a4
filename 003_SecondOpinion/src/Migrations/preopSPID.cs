/*
 * Up drops the preopquestionnairesummaryandrecommendations table and the MedicareNumber column of
 * dbo.preopquestionnaire, and Down rebuilds both as schema only. Up removes dependents first: the
 * foreign key to dbo.document, then its index, then the table. Down recreates them in reverse
 * order. Rows and values removed by Up are not restored.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class preopSPID : DbMigration
    {
        public override void Up()
        {
            // The constraint belongs to the table being dropped, so it is removed before that
            // table's index and the table itself.
            DropForeignKey("dbo.preopquestionnairesummaryandrecommendations", "Document_DocumentID", "dbo.document");
            DropIndex("dbo.preopquestionnairesummaryandrecommendations", new[] { "Document_DocumentID" });
            DropColumn("dbo.preopquestionnaire", "MedicareNumber");
            DropTable("dbo.preopquestionnairesummaryandrecommendations");
        }
        
        public override void Down()
        {
            // Recreated with an identity primary key; Document_DocumentID is its only nullable
            // column.
            CreateTable(
                "dbo.preopquestionnairesummaryandrecommendations",
                c => new
                    {
                        PreOpQuestionnaireSummaryAndRecommendationsID = c.Int(nullable: false, identity: true),
                        PreOpQuestionnaireID = c.String(nullable: false),
                        Asthma = c.Boolean(nullable: false),
                        Diabetes = c.Boolean(nullable: false),
                        HeartDisease = c.Boolean(nullable: false),
                        Anaemia = c.Boolean(nullable: false),
                        Hypertension = c.String(nullable: false),
                        CoronaryArteryDisease = c.String(nullable: false),
                        FamilyHistory = c.String(nullable: false),
                        SecondOpinionReasons = c.String(nullable: false),
                        HealthInsurance_HealthInsuranceID = c.Int(nullable: false),
                        CurrentIllnessOrInfection = c.Boolean(nullable: false),
                        CurrentIllnessInfectionDetail = c.String(nullable: false),
                        Document_DocumentID = c.Int(),
                    })
                .PrimaryKey(t => t.PreOpQuestionnaireSummaryAndRecommendationsID);
            
            // The column comes back as required, but without the data it held before Up ran.
            AddColumn("dbo.preopquestionnaire", "MedicareNumber", c => c.String(nullable: false));
            CreateIndex("dbo.preopquestionnairesummaryandrecommendations", "Document_DocumentID");
            // Added last, once the table and its index exist, reversing the order in which Up
            // removed them.
            AddForeignKey("dbo.preopquestionnairesummaryandrecommendations", "Document_DocumentID", "dbo.document", "DocumentID");
        }
    }
}

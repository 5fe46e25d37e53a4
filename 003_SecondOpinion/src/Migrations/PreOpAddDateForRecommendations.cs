/*
 * Migration that adds a recommendations date column to the pre-op questionnaire table, or drops
 * it.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;

    public partial class PreOpAddDateForRecommendations : DbMigration
    {
        public override void Up()
        {
            // The date is stored as non-Unicode nullable text, so existing rows get null.
            AddColumn("dbo.preopquestionnaire", "RecommendationsDate", c => c.String(unicode: false));
        }

        public override void Down()
        {
            DropColumn("dbo.preopquestionnaire", "RecommendationsDate");
        }
    }
}

/*
 * Entity Framework migration that adds a non-nullable CovidExposureRiskLevelSetDate column to the
 * patient table.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CovidExposureRiskLevelSetDate : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.patient", "CovidExposureRiskLevelSetDate", c => c.DateTime(nullable: false));
        }
        
        /// <summary>
        /// Down reverses Up by dropping the same column, which discards any dates stored in it.
        /// </summary>
        public override void Down()
        {
            DropColumn("dbo.patient", "CovidExposureRiskLevelSetDate");
        }
    }
}

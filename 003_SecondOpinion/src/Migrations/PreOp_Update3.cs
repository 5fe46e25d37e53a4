/*
 * Entity Framework migration that adds four contact-info text columns to the preopquestionnaire
 * table in Up and drops the same four in Down, so reverting restores the earlier schema.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PreOp_Update3 : DbMigration
    {
        public override void Up()
        {
            // unicode: false makes each a non-Unicode string column, and no maximum length is
            // given.
            AddColumn("dbo.preopquestionnaire", "SupportLiveInContactInfo", c => c.String(unicode: false));
            AddColumn("dbo.preopquestionnaire", "SupportVisitingContactInfo", c => c.String(unicode: false));
            AddColumn("dbo.preopquestionnaire", "SupportAssistLivingFacilContactInfo", c => c.String(unicode: false));
            AddColumn("dbo.preopquestionnaire", "SupportOtherContactInfo", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            // Drops run in reverse order of the adds in Up.
            DropColumn("dbo.preopquestionnaire", "SupportOtherContactInfo");
            DropColumn("dbo.preopquestionnaire", "SupportAssistLivingFacilContactInfo");
            DropColumn("dbo.preopquestionnaire", "SupportVisitingContactInfo");
            DropColumn("dbo.preopquestionnaire", "SupportLiveInContactInfo");
        }
    }
}

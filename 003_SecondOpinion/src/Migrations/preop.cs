/*
 * Entity Framework migration that adds one non-Unicode string column to the preopquestionnaire
 * table; Down removes it, discarding any stored values.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class preop : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.preopquestionnaire", "SurgicalConsultationPrimaryProvider", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.preopquestionnaire", "SurgicalConsultationPrimaryProvider");
        }
    }
}

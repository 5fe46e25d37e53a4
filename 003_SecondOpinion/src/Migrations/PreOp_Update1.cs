/*
 * Adds a required QCompletedByPartnerName string column to the preopquestionnaire table, and Down
 * removes that column to return the schema to its state before this migration.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PreOp_Update1 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.preopquestionnaire", "QCompletedByPartnerName", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.preopquestionnaire", "QCompletedByPartnerName");
        }
    }
}

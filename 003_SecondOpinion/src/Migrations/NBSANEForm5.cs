/*
 * Schema migration for the dbo.nbsaneform table: Up adds two required string columns,
 * StrangulationDiagnostics and StrangulationMethod, and Down drops them in reverse order.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class NBSANEForm5 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.nbsaneform", "StrangulationDiagnostics", c => c.String(nullable: false));
            AddColumn("dbo.nbsaneform", "StrangulationMethod", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.nbsaneform", "StrangulationMethod");
            DropColumn("dbo.nbsaneform", "StrangulationDiagnostics");
        }
    }
}

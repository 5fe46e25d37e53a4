/*
 * Schema migration that adds the ASTTestsDesc text column to dbo.patientcareplan and drops it
 * again on rollback.
 */
namespace DalneTra.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ASTTestsDesc : DbMigration
    {
        public override void Up()
        {
            // unicode: false maps the column to a non-Unicode string type.
            AddColumn("dbo.patientcareplan", "ASTTestsDesc", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.patientcareplan", "ASTTestsDesc");
        }
    }
}

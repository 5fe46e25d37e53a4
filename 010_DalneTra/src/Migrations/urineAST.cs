/*
 * Entity Framework migration that removes three text columns from dbo.patientcareplan on Up and
 * adds them back on Down.
 */
namespace DalneTra.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class urineAST : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.patientcareplan", "UrineTstR");
            DropColumn("dbo.patientcareplan", "ASTTests");
            DropColumn("dbo.patientcareplan", "ASTTestsDesc");
        }
        
        /// <summary>
        /// Adds the columns back as non-Unicode strings, in the reverse order of Up; values dropped
        /// by Up are not restored.
        /// </summary>
        public override void Down()
        {
            AddColumn("dbo.patientcareplan", "ASTTestsDesc", c => c.String(unicode: false));
            AddColumn("dbo.patientcareplan", "ASTTests", c => c.String(unicode: false));
            AddColumn("dbo.patientcareplan", "UrineTstR", c => c.String(unicode: false));
        }
    }
}

/*
 * Adds one nullable, non-Unicode text column, FineMorotSkillsDescribe, to the crtintakeq table,
 * and drops it again when the migration is reverted.
 */
namespace MiteRen.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CRTIntakeQuestionnaire2 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.crtintakeq", "FineMorotSkillsDescribe", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            // Dropping the column discards any values stored in it.
            DropColumn("dbo.crtintakeq", "FineMorotSkillsDescribe");
        }
    }
}

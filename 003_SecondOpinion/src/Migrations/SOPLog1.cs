/*
 * Entity Framework migration that changes six columns of the soplog table from non-unicode strings
 * to non-nullable integers, and back again. The runner calls Up when moving past this migration
 * and Down when rolling back it.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SOPLog1 : DbMigration
    {
        public override void Up()
        {
            // Columns are altered in place, not dropped and re-added, so their rows carry through
            // the type change.
            AlterColumn("dbo.soplog", "Version", c => c.Int(nullable: false));
            AlterColumn("dbo.soplog", "ActiveDocCount", c => c.Int(nullable: false));
            AlterColumn("dbo.soplog", "ActiveFolCount", c => c.Int(nullable: false));
            AlterColumn("dbo.soplog", "DeletedDocCount", c => c.Int(nullable: false));
            AlterColumn("dbo.soplog", "DeletedFolCount", c => c.Int(nullable: false));
            AlterColumn("dbo.soplog", "AuthorizedLanCount", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            // Down restores each column as a non-unicode string, in the reverse of Up's order.
            AlterColumn("dbo.soplog", "AuthorizedLanCount", c => c.String(unicode: false));
            AlterColumn("dbo.soplog", "DeletedFolCount", c => c.String(unicode: false));
            AlterColumn("dbo.soplog", "DeletedDocCount", c => c.String(unicode: false));
            AlterColumn("dbo.soplog", "ActiveFolCount", c => c.String(unicode: false));
            AlterColumn("dbo.soplog", "ActiveDocCount", c => c.String(unicode: false));
            AlterColumn("dbo.soplog", "Version", c => c.String(unicode: false));
        }
    }
}

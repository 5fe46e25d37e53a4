/*
 * Entity Framework migration that adds a required boolean ViewAccessLogsAttr column to dbo.user,
 * and removes it again on rollback.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ViewAccessLogsAttr : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.user", "ViewAccessLogsAttr", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            // Dropping the column discards any stored flag values.
            DropColumn("dbo.user", "ViewAccessLogsAttr");
        }
    }
}

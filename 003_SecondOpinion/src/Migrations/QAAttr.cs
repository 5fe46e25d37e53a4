/*
 * Adds a non-nullable Boolean QAAttr column to user and sets it on for service and super site
 * administrators; Down only drops the column.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class QAAttr : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.user", "QAAttr", c => c.Boolean(nullable: false));
            
            // for service and siteadmins, allow to see the Q&A option
            Sql("update `user` set `QAAttr`=1 where (`Roles`='serviceadmin' or `Roles`='supersiteadmin') and `userid`>=0");
        }
        
        public override void Down()
        {
            DropColumn("dbo.user", "QAAttr");
        }
    }
}

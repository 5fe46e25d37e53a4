/*
 * Adds a required boolean CustomizeAttr column to dbo.user and sets it for existing admin users;
 * Down drops the column.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class customizeAttr : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.user", "CustomizeAttr", c => c.Boolean(nullable: false));
            // Must follow AddColumn because it writes the new column; only Roles values exactly
            // equal to serviceadmin or supersiteadmin are set.
            Sql("update `user` set `CustomizeAttr`='1' where `UserID`>=0 and (`Roles`='serviceadmin' or `Roles`='supersiteadmin');");
        }
        
        public override void Down()
        {
            DropColumn("dbo.user", "CustomizeAttr");
        }
    }
}

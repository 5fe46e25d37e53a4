/*
 * Schema migration that adds a required Session text column to the Audit table; Down drops that
 * column again.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SessionToAudit : DbMigration
    {
        public override void Up()
        {
            AddColumn("Audit", "Session", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("Audit", "Session");
        }
    }
}

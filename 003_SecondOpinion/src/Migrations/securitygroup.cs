/*
 * Adds a required boolean IsSecurityGroup column to dbo.group, and Down drops that column again.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class securitygroup : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.group", "IsSecurityGroup", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.group", "IsSecurityGroup");
        }
    }
}

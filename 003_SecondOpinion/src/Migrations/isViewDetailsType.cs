/*
 * Entity Framework migration that adds a required Boolean isViewDetailsType column to the user
 * table in Up and drops it in Down.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class isViewDetailsType : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.user", "isViewDetailsType", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.user", "isViewDetailsType");
        }
    }
}

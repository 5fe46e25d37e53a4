/*
 * Adds a required Result string column to the Category table; Down drops it again, along with any
 * values stored there.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CategoryResult : DbMigration
    {
        public override void Up()
        {
            AddColumn("Category", "Result", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("Category", "Result");
        }
    }
}

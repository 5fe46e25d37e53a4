/*
 * Adds a non-nullable Boolean CoordinatorAttr column to User on upgrade; downgrade drops it and
 * discards every stored flag.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CoordinatorToUser : DbMigration
    {
        public override void Up()
        {
            AddColumn("User", "CoordinatorAttr", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("User", "CoordinatorAttr");
        }
    }
}

/*
 * Migration that adds a required isDraftable boolean column to documenttype, and Down drops it
 * again.
 */
using System;
using System.Data.Entity.Migrations;

namespace SecondOpinion.Migrations
{
    public partial class docTypeIsDraftable : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.documenttype", "isDraftable", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.documenttype", "isDraftable");
        }
    }
}

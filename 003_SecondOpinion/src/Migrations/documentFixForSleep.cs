/*
 * Changes document.isDraft to a required boolean in Up and back to a required int in Down,
 * altering the column type in place each way.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class documentFixForSleep : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.document", "isDraft", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.document", "isDraft", c => c.Int(nullable: false));
        }
    }
}

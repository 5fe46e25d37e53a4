/*
 * EF6 code-first migration: Up drops the UpdatedDt column from dbo.vmh, and Down re-adds it.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class fixVMH : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.vmh", "UpdatedDt");
        }
        
        public override void Down()
        {
            // Values dropped by Up are not restored, and the column returns as non-nullable.
            AddColumn("dbo.vmh", "UpdatedDt", c => c.DateTime(nullable: false));
        }
    }
}

/*
 * Migration that adds a required updatedDate column to SigRConnection and drops it again on
 * rollback.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class sigrcleanup : DbMigration
    {
        public override void Up()
        {
            AddColumn("SigRConnection", "updatedDate", c => c.DateTime(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("SigRConnection", "updatedDate");
        }
    }
}

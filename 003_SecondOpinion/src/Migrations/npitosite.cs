/*
 * Up adds a required string NPI column to the site table. Down removes it, discarding any values
 * stored in it.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class npitosite : DbMigration
    {
        public override void Up()
        {
            AddColumn("site", "NPI", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("site", "NPI");
        }
    }
}

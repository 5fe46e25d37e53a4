/*
 * Schema migration adding a required invoiceNumber text column to the referral table; Down drops
 * that column and its stored values.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class invoiceNumber : DbMigration
    {
        public override void Up()
        {
            AddColumn("referral", "invoiceNumber", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("referral", "invoiceNumber");
        }
    }
}

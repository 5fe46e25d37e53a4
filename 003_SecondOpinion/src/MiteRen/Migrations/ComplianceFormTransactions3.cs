/*
 * Entity Framework migration that adds a non-nullable UserExpirationDate date-time column to the
 * complianceformtransaction table and drops it on rollback.
 */
namespace MiteRen.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ComplianceFormTransactions3 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.complianceformtransaction", "UserExpirationDate", c => c.DateTime(nullable: false));
        }
        
        public override void Down()
        {
            // Reverses Up; any stored expiration dates are lost.
            DropColumn("dbo.complianceformtransaction", "UserExpirationDate");
        }
    }
}

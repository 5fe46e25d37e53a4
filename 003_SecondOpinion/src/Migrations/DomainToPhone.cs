/*
 * Adds a required Domain text column to PhoneNumber and drops it again on rollback.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class DomainToPhone : DbMigration
    {
        public override void Up()
        {
            // Declared non-nullable, so every PhoneNumber row must hold a Domain.
            AddColumn("PhoneNumber", "Domain", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("PhoneNumber", "Domain");
        }
    }
}

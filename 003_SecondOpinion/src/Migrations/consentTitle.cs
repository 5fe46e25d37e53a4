/*
 * Adds a required ConsentTitle string column to dbo.consent through a migration, and Down drops
 * it, discarding any stored titles.
 */
namespace SecondOpinion.Migrations {
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Migrations;
    
    public partial class consentTitle : DbMigration {
        public override void Up() {
            AddColumn("dbo.consent", "ConsentTitle", c => c.String(nullable: false));
        }
        
        public override void Down() {
            DropColumn("dbo.consent", "ConsentTitle");
        }
    }
}

/*
 * Adds required GuardianName and GuardianRelationship string columns to dbo.consent through a
 * migration and drops both on rollback.
 */
namespace SecondOpinion.Migrations {
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Migrations;
    
    public partial class guardianToConsent : DbMigration {
        public override void Up() {
            AddColumn("dbo.consent", "GuardianName", c => c.String(nullable: false));
            AddColumn("dbo.consent", "GuardianRelationship", c => c.String(nullable: false));
        }
        
        public override void Down() {
            // The columns are dropped in the reverse of the order Up added them.
            DropColumn("dbo.consent", "GuardianRelationship");
            DropColumn("dbo.consent", "GuardianName");
        }
    }
}

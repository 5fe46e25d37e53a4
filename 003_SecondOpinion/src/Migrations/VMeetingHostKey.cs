/*
 * Adds a required HostKey string column to the dbo.vmeeting table through a migration and removes
 * it again on rollback.
 */
namespace SecondOpinion.Migrations {
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Migrations;
    
    public partial class VMeetingHostKey : DbMigration {
        public override void Up() {
            AddColumn("dbo.vmeeting", "HostKey", c => c.String(nullable: false));
        }
        
        public override void Down() {
            DropColumn("dbo.vmeeting", "HostKey");
        }
    }
}

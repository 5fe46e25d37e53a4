/*
 * Adds a nullable, non-Unicode text column HRAArea to dbo.maidintakeform; Down drops it, losing
 * any stored values.
 */
namespace SecondOpinion.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class MAID_HRAZone : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.maidintakeform", "HRAArea", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.maidintakeform", "HRAArea");
        }
    }
}

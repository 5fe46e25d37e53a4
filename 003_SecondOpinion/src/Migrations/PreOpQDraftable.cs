/*
 * Replaces the CreatedDt and UpdatedDt timestamps on dbo.preopquestionnaire with a Locked flag and
 * a LockedBy integer; Down restores the timestamps and drops the lock columns.
 */
namespace SecondOpinion.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class PreOpQDraftable : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.preopquestionnaire", "Locked", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "LockedBy", c => c.Int(nullable: false));
            // Both timestamp columns and their values are discarded here.
            DropColumn("dbo.preopquestionnaire", "CreatedDt");
            DropColumn("dbo.preopquestionnaire", "UpdatedDt");
        }
        
        public override void Down()
        {
            // The restored timestamps are non-nullable and start from a default value, since the
            // dropped dates are not recovered.
            AddColumn("dbo.preopquestionnaire", "UpdatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.preopquestionnaire", "CreatedDt", c => c.DateTime(nullable: false));
            DropColumn("dbo.preopquestionnaire", "LockedBy");
            DropColumn("dbo.preopquestionnaire", "Locked");
        }
    }
}

/*
 * Adds six boolean mobility-aid columns to dbo.preopquestionnaire in Up, and Down drops the same
 * six in reverse order, returning the table to its earlier shape.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PreOp_Update6 : DbMigration
    {
        public override void Up()
        {
            // Each column is non-nullable, so rows already in the table must get a value when it
            // is added; no default is given here.
            AddColumn("dbo.preopquestionnaire", "MobilityAidCrutchesUsing", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "MobilityAidWalkerNoWheelsUsing", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "MobilityAidCaneUsing", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "MobilityAidQuadProngCaneUsing", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "MobilityAidWheelChairUsing", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "MobilityAidWalker2WheelsUsing", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            // Column names must match those in Up exactly; dropping them discards any answers
            // stored in them.
            DropColumn("dbo.preopquestionnaire", "MobilityAidWalker2WheelsUsing");
            DropColumn("dbo.preopquestionnaire", "MobilityAidWheelChairUsing");
            DropColumn("dbo.preopquestionnaire", "MobilityAidQuadProngCaneUsing");
            DropColumn("dbo.preopquestionnaire", "MobilityAidCaneUsing");
            DropColumn("dbo.preopquestionnaire", "MobilityAidWalkerNoWheelsUsing");
            DropColumn("dbo.preopquestionnaire", "MobilityAidCrutchesUsing");
        }
    }
}

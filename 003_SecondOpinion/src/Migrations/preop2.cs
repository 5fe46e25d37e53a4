/*
 * Entity Framework migration that reshapes the preopquestionnaire table. Up adds a
 * health-insurance text column and six non-nullable Boolean flags, then drops eight Boolean
 * shower-type columns that came in Yes/No pairs. Down runs the inverse steps in reverse order, so
 * Up followed by Down leaves the same set of columns, but values held in the dropped columns are
 * not brought back.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class preop2 : DbMigration
    {
        public override void Up()
        {
            // The insurance answer is kept both as non-Unicode text and as the two independent
            // Boolean flags added next.
            AddColumn("dbo.preopquestionnaire", "PrivateHealthInsurance", c => c.String(unicode: false));
            AddColumn("dbo.preopquestionnaire", "PrivateHealthInsuranceYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "PrivateHealthInsuranceNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "StayAfterSurgUnknonw", c => c.Boolean(nullable: false));
            // These three flags replace the Yes/No pairs dropped below, with one flag per shower
            // kind: neither curtains nor sliding door, curtains, or sliding doors.
            AddColumn("dbo.preopquestionnaire", "ShowerTypeStandardNoCurtainsNoSlidingDoor", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeStandardCurtainsYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeStandardSlidingDoorsYes", c => c.Boolean(nullable: false));
            // The drops run after the adds. Any answers stored in these eight columns are lost,
            // and Down recreates the columns without restoring their values.
            DropColumn("dbo.preopquestionnaire", "ShowerTypeStandardSlidingDoorYes");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeStandardSlidingDoorNo");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeStandardCurtainYes");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeStandardCurtainNo");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeStandardHandHeldYes");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeStandardHandHeldNo");
            DropColumn("dbo.preopquestionnaire", "rbShowerTypeStandardSlidingDoorRoomForEquipmentYes");
            DropColumn("dbo.preopquestionnaire", "rbShowerTypeStandardSlidingDoorRoomForEquipmentNo");
        }
        
        public override void Down()
        {
            // Re-adds the eight dropped columns as non-nullable Booleans, undoing Up's drops in
            // reverse order so rollback restores the earlier schema.
            AddColumn("dbo.preopquestionnaire", "rbShowerTypeStandardSlidingDoorRoomForEquipmentNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "rbShowerTypeStandardSlidingDoorRoomForEquipmentYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeStandardHandHeldNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeStandardHandHeldYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeStandardCurtainNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeStandardCurtainYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeStandardSlidingDoorNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeStandardSlidingDoorYes", c => c.Boolean(nullable: false));
            // Removes the seven columns Up added, newest first, discarding their data.
            DropColumn("dbo.preopquestionnaire", "ShowerTypeStandardSlidingDoorsYes");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeStandardCurtainsYes");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeStandardNoCurtainsNoSlidingDoor");
            DropColumn("dbo.preopquestionnaire", "StayAfterSurgUnknonw");
            DropColumn("dbo.preopquestionnaire", "PrivateHealthInsuranceNo");
            DropColumn("dbo.preopquestionnaire", "PrivateHealthInsuranceYes");
            DropColumn("dbo.preopquestionnaire", "PrivateHealthInsurance");
        }
    }
}

/*
 * Adds six columns to the dbo.preopquestionnaire table and removes them again on rollback. Up adds
 * four boolean columns as Yes/No pairs plus two string columns, and Down drops exactly those six
 * names in reverse order, so the two methods must be changed together whenever a column is added
 * or renamed.
 */
namespace MiteRen.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PreOpQMoreFields : DbMigration {
        /// <summary>
        /// No nullable argument is passed to Boolean or String, so every new column allows NULL and
        /// rows already in the table need no value for it.
        /// </summary>
        public override void Up() {
			AddColumn("dbo.preopquestionnaire", "rbShowerTypeStandardSlidingDoorRoomForEquipmentYes", c => c.Boolean());

			AddColumn("dbo.preopquestionnaire", "rbShowerTypeStandardSlidingDoorRoomForEquipmentNo", c => c.Boolean());

			AddColumn("dbo.preopquestionnaire", "rbShowerTypeStandardSlidingDoorRemovableTracksYes", c => c.Boolean());

			AddColumn("dbo.preopquestionnaire", "rbShowerTypeStandardSlidingDoorRemovableTracksNo", c => c.Boolean());

			AddColumn("dbo.preopquestionnaire", "txtShowerTypeWalkInBuiltInSeatHeight", c => c.String());

			AddColumn("dbo.preopquestionnaire", "txtShowerTypeWalkInTubBuiltInSeatHeight", c => c.String());
		}
        
        public override void Down() {
            DropColumn("dbo.preopquestionnaire", "txtShowerTypeWalkInTubBuiltInSeatHeight");
            DropColumn("dbo.preopquestionnaire", "txtShowerTypeWalkInBuiltInSeatHeight");

            DropColumn("dbo.preopquestionnaire", "rbShowerTypeStandardSlidingDoorRemovableTracksNo");

            DropColumn("dbo.preopquestionnaire", "rbShowerTypeStandardSlidingDoorRemovableTracksYes");

            DropColumn("dbo.preopquestionnaire", "rbShowerTypeStandardSlidingDoorRoomForEquipmentNo");

            DropColumn("dbo.preopquestionnaire", "rbShowerTypeStandardSlidingDoorRoomForEquipmentYes");
        }
    }
}

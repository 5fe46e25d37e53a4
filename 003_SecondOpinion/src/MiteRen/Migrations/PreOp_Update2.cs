/*
 * Adds the nullable boolean pair AddtnlToolsMoreInfoYes and AddtnlToolsMoreInfoNo to
 * dbo.preopquestionnaire on Up, and Down drops both in reverse order.
 */
namespace MiteRen.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PreOp_Update2 : DbMigration {
        public override void Up() {
			AddColumn("dbo.preopquestionnaire", "AddtnlToolsMoreInfoYes", c => c.Boolean());

			AddColumn("dbo.preopquestionnaire", "AddtnlToolsMoreInfoNo", c => c.Boolean());
        }
        
        public override void Down() {
            DropColumn("dbo.preopquestionnaire", "AddtnlToolsMoreInfoNo");

            DropColumn("dbo.preopquestionnaire", "AddtnlToolsMoreInfoYes");
        }
    }
}

/*
 * Splits the single boolean RequestParkingPermit column of preopquestionnaire into separate Yes
 * and No boolean columns, and Down restores the single column and removes the pair.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class preopMinorFix : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.preopquestionnaire", "RequestParkingPermitYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "RequestParkingPermitNo", c => c.Boolean(nullable: false));
            // The old column is dropped last, after both replacement columns exist, and its stored
            // values are not copied into them.
            DropColumn("dbo.preopquestionnaire", "RequestParkingPermit");
        }
        
        public override void Down()
        {
            AddColumn("dbo.preopquestionnaire", "RequestParkingPermit", c => c.Boolean(nullable: false));
            DropColumn("dbo.preopquestionnaire", "RequestParkingPermitNo");
            DropColumn("dbo.preopquestionnaire", "RequestParkingPermitYes");
        }
    }
}

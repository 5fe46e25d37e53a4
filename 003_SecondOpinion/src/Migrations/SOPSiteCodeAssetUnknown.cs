/*
 * Up adds a non-nullable boolean IsUnknown column to dbo.sopsitecodeasset; Down drops it,
 * discarding its stored values.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SOPSiteCodeAssetUnknown : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.sopsitecodeasset", "IsUnknown", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.sopsitecodeasset", "IsUnknown");
        }
    }
}

/*
 * Creates a standalone table of site codes with an auto-numbered key and a required creation
 * timestamp. Down drops it.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SOPSiteCodeAsset : DbMigration
    {
        public override void Up()
        {
            // SOPSiteCode is nullable and has no index or unique constraint, so duplicate codes
            // are allowed.
            CreateTable(
                "dbo.sopsitecodeasset",
                c => new
                    {
                        SOPSiteCodeAssetID = c.Int(nullable: false, identity: true),
                        SOPSiteCode = c.String(unicode: false),
                        CreatedDate = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.SOPSiteCodeAssetID);
            
        }
        
        public override void Down()
        {
            DropTable("dbo.sopsitecodeasset");
        }
    }
}

/*
 * Adds to sopsitecodeasset an optional integer column LastLog_SOPLogID that references SOPLogID in
 * soplog, along with an index on it. Down removes the index, the key and the column.
 */
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace MiteRen.Migrations
{
public sealed class SOPSiteCodeAsset1 : DbMigration, IMigrationMetadata
{
    private readonly ResourceManager Resources = new ResourceManager(typeof(SOPSiteCodeAsset1));

    string IMigrationMetadata.Id
    {
        get { return "202403271748284_SOPSiteCodeAsset1"; }
    }

    string IMigrationMetadata.Source
    {
        get { return null; }
    }

    string IMigrationMetadata.Target
    {
        get { return Resources.GetString("Target"); }
    }

    public override void Up()
    {
            // The column is nullable, so existing asset rows get NULL and need no matching soplog
            // row to satisfy the foreign key added next.
            AddColumn("dbo.sopsitecodeasset", "LastLog_SOPLogID", c => c.Int());
            AddForeignKey("dbo.sopsitecodeasset", "LastLog_SOPLogID", "dbo.soplog", "SOPLogID");
            CreateIndex("dbo.sopsitecodeasset", "LastLog_SOPLogID");
        }

    public override void Down()
    {
            DropIndex("dbo.sopsitecodeasset", new[] { "LastLog_SOPLogID" });
            DropForeignKey("dbo.sopsitecodeasset", "LastLog_SOPLogID", "dbo.soplog");
            DropColumn("dbo.sopsitecodeasset", "LastLog_SOPLogID");
        }
}
}

/*
 * Adds a required date-time column, LastSentEmailToCorp, to the sopsitecodeasset table, and
 * removes it on rollback.
 */
namespace MiteRen.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class LastSentEmailToCorpForSiteCodeAsset : DbMigration
    {
        public override void Up()
        {
            // The column is declared non-nullable, so no row may hold NULL in it.
            AddColumn("dbo.sopsitecodeasset", "LastSentEmailToCorp", c => c.DateTime(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.sopsitecodeasset", "LastSentEmailToCorp");
        }
    }
}

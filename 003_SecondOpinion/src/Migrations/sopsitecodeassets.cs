/*
 * Adds four account-contact columns to dbo.sopsitecodeasset on upgrade and removes them in reverse
 * order on downgrade.
 */
using System;
using System.Data.Entity.Migrations;
    
namespace SecondOpinion.Migrations
{
    public partial class sopsitecodeassets : DbMigration
    {
        public override void Up()
        {
            // Each added column is non-nullable and no default value is passed here, so rows
            // already in the table get whatever value the provider supplies for a required column.
            AddColumn("dbo.sopsitecodeasset", "AccountEmail", c => c.String(nullable: false));
            AddColumn("dbo.sopsitecodeasset", "AccountPhone", c => c.String(nullable: false));
            AddColumn("dbo.sopsitecodeasset", "AccountName", c => c.String(nullable: false));
            AddColumn("dbo.sopsitecodeasset", "IsContactsPending", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.sopsitecodeasset", "IsContactsPending");
            DropColumn("dbo.sopsitecodeasset", "AccountName");
            DropColumn("dbo.sopsitecodeasset", "AccountPhone");
            DropColumn("dbo.sopsitecodeasset", "AccountEmail");
        }
    }
}

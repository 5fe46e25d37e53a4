/*
 * Removes the IdentifyCoworkers column from the covidexposuretocolleague table when applied, and
 * restores it when rolled back.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CovExpCollFix2 : DbMigration
    {
        public override void Up()
        {
            // Dropping the column discards every stored value, and Down cannot recover them.
            DropColumn("dbo.covidexposuretocolleague", "IdentifyCoworkers");
        }
        
        public override void Down()
        {
            AddColumn("dbo.covidexposuretocolleague", "IdentifyCoworkers", c => c.String(nullable: false, unicode: false));
        }
    }
}

/*
 * Adds two non-Unicode string columns to the covidexposuretocolleague table in Up and drops them
 * in Down, so reverting this migration restores the prior schema.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class HCWNamesExpanded : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.covidexposuretocolleague", "MaskingNotMaintainedHCWNames", c => c.String(unicode: false));
            AddColumn("dbo.covidexposuretocolleague", "WearingEyeFaceProtectionHCWNames", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            // Columns are dropped in the reverse order of their addition in Up.
            DropColumn("dbo.covidexposuretocolleague", "WearingEyeFaceProtectionHCWNames");
            DropColumn("dbo.covidexposuretocolleague", "MaskingNotMaintainedHCWNames");
        }
    }
}

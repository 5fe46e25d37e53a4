/*
 * Schema migration that drops the Reviewers column from dbo.safecareform; Down adds it back.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class SAFECareForm7 : DbMigration
    {
        public override void Up()
        {
			DropColumn("dbo.safecareform", "Reviewers");
		}
        
        public override void Down()
        {
			// The column comes back as a non-Unicode string, but the values dropped by Up are not
			// restored.
			AddColumn("dbo.safecareform", "Reviewers", c => c.String(unicode: false));
		}
    }
}

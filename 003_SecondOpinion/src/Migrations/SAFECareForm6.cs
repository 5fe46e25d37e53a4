/*
 * Up adds a required string Reviewers column to safecareform. Down drops it, along with its data.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SAFECareForm6 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.safecareform", "Reviewers", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.safecareform", "Reviewers");
        }
    }
}

/*
 * Adds a nullable non-Unicode Allergies text column to maidintakeform; Down removes it along with
 * any stored values.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class MAID : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.maidintakeform", "Allergies", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.maidintakeform", "Allergies");
        }
    }
}

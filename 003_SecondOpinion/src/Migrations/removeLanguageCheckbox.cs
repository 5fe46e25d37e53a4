/*
 * Drops the HasDifferentLanguage flag from the consent table; Down adds it back as a required
 * boolean, without the values it held before.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class removeLanguageCheckbox : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.consent", "HasDifferentLanguage");
        }
        
        public override void Down()
        {
            AddColumn("dbo.consent", "HasDifferentLanguage", c => c.Boolean(nullable: false));
        }
    }
}

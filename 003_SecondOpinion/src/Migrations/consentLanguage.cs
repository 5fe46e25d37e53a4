/*
 * Migration that adds two consent columns: a nullable, non-Unicode HardCopyLanguage string and a
 * required HasDifferentLanguage flag.
 */
using System;
using System.Data.Entity.Migrations;

namespace SecondOpinion.Migrations
{
    public partial class consentLanguage : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.consent", "HardCopyLanguage", c => c.String(unicode: false));
            AddColumn("dbo.consent", "HasDifferentLanguage", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            // Down drops the columns in the reverse of the order in which Up added them.
            DropColumn("dbo.consent", "HasDifferentLanguage");
            DropColumn("dbo.consent", "HardCopyLanguage");
        }
    }
}

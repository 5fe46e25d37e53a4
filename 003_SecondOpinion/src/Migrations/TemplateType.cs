/*
 * Migration that adds a required Type column to Template and fills it in on existing rows.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TemplateType : DbMigration
    {
        public override void Up()
        {
            AddColumn("Template", "Type", c => c.String(nullable: false));
            // Sets every row with a positive TemplateID to 'Referral'; the backtick quoting is
            // MySQL syntax.
            Sql("UPDATE `template` SET `Type`='Referral' WHERE `TemplateID`>0;");
        }
        
        public override void Down()
        {
            DropColumn("Template", "Type");
        }
    }
}

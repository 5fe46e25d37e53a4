/*
 * Links Specialty rows to an optional Template through a new nullable foreign key column and adds
 * a required isAllSpecialties flag to Template.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class templateUpdates : DbMigration
    {
        public override void Up()
        {
            AddColumn("Specialty", "Template_TemplateID", c => c.Int());
            AddColumn("Template", "isAllSpecialties", c => c.Boolean(nullable: false));
            AddForeignKey("Specialty", "Template_TemplateID", "Template", "TemplateID");
            CreateIndex("Specialty", "Template_TemplateID");
        }
        
        public override void Down()
        {
            // Undoes Up in reverse, since the index and key must be gone before their column is
            // dropped.
            DropIndex("Specialty", new[] { "Template_TemplateID" });
            DropForeignKey("Specialty", "Template_TemplateID", "Template");
            DropColumn("Template", "isAllSpecialties");
            DropColumn("Specialty", "Template_TemplateID");
        }
    }
}

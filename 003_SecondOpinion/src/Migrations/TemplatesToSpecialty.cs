/*
 * Entity Framework migration that replaces each Specialty's single Template reference with a
 * TemplateSpecialty join table, so that links become many-to-many; Down restores the single
 * column.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class TemplatesToSpecialty : DbMigration
    {
        public override void Up()
        {
            // The foreign key and index on Template_TemplateID are removed first, because the
            // column cannot be dropped at the end of Up while they still depend on it.
            DropForeignKey("Specialty", "Template_TemplateID", "Template");
            DropIndex("Specialty", new[] { "Template_TemplateID" });
            // The composite primary key stops a template-specialty pair from being stored twice,
            // and cascade delete removes link rows when either side is deleted.
            CreateTable(
                "TemplateSpecialty",
                c => new
                    {
                        Template_TemplateID = c.Int(nullable: false),
                        Specialty_SpecialtyID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Template_TemplateID, t.Specialty_SpecialtyID })
                .ForeignKey("Template", t => t.Template_TemplateID, cascadeDelete: true)
                .ForeignKey("Specialty", t => t.Specialty_SpecialtyID, cascadeDelete: true)
                .Index(t => t.Template_TemplateID)
                .Index(t => t.Specialty_SpecialtyID);
            
            DropColumn("Specialty", "Template_TemplateID");
        }
        
        public override void Down()
        {
            // The restored column is nullable and starts empty, because nothing here copies the
            // join rows back into it.
            AddColumn("Specialty", "Template_TemplateID", c => c.Int());
            DropIndex("TemplateSpecialty", new[] { "Specialty_SpecialtyID" });
            DropIndex("TemplateSpecialty", new[] { "Template_TemplateID" });
            DropForeignKey("TemplateSpecialty", "Specialty_SpecialtyID", "Specialty");
            DropForeignKey("TemplateSpecialty", "Template_TemplateID", "Template");
            DropTable("TemplateSpecialty");
            CreateIndex("Specialty", "Template_TemplateID");
            AddForeignKey("Specialty", "Template_TemplateID", "Template", "TemplateID");
        }
    }
}

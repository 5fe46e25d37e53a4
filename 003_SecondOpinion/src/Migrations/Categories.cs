/*
 * Adds a Category table whose rows may point to another Category row, and removes it again on
 * rollback.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Categories : DbMigration
    {
        public override void Up()
        {
            // Category_CategoryID is nullable, so a row can have no parent; its foreign key points
            // back at Category itself.
            CreateTable(
                "Category",
                c => new
                    {
                        CategoryID = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false),
                        Description = c.String(nullable: false),
                        Category_CategoryID = c.Int(),
                    })
                .PrimaryKey(t => t.CategoryID)
                .ForeignKey("Category", t => t.Category_CategoryID)
                .Index(t => t.Category_CategoryID);
            
        }
        
        public override void Down()
        {
            // Drops the self-referencing key first, then its index, then the table, reversing the
            // order Up built them in.
            DropForeignKey("Category", "Category_CategoryID", "Category");
            DropIndex("Category", new[] { "Category_CategoryID" });
            DropTable("Category");
        }
    }
}

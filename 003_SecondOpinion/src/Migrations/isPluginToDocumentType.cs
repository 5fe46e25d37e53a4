/*
 * Entity Framework migration that adds a non-nullable boolean isPlugin column to DocumentType on
 * Up and drops that column on Down.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class isPluginToDocumentType : DbMigration
    {
        public override void Up()
        {
            AddColumn("DocumentType", "isPlugin", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("DocumentType", "isPlugin");
        }
    }
}

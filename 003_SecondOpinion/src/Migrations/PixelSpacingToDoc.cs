/*
 * Migration that adds one optional pixel-spacing value to the document table and removes it on
 * rollback.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PixelSpacingToDoc : DbMigration
    {
        public override void Up()
        {
            // The double is nullable, so existing rows get NULL.
            AddColumn("dbo.document", "CSToolPixelSpacing", c => c.Double());
        }
        
        public override void Down()
        {
            DropColumn("dbo.document", "CSToolPixelSpacing");
        }
    }
}

/*
 * Migration that adds two required string columns, ResKey and LowResFileName, to the Document
 * table.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ResKeyInDocument : DbMigration
    {
        public override void Up()
        {
            AddColumn("Document", "ResKey", c => c.String(nullable: false));
            AddColumn("Document", "LowResFileName", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            // Drops the columns in the reverse of the order Up added them.
            DropColumn("Document", "LowResFileName");
            DropColumn("Document", "ResKey");
        }
    }
}

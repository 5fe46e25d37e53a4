/*
 * Adds three non-Unicode string columns to dbo.registration, holding a Topaz signature and its
 * image width and height, and Down removes them.
 */
namespace DalneTra.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class topaz : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.registration", "TopazSig", c => c.String(unicode: false));
            AddColumn("dbo.registration", "TopazSigImgWidth", c => c.String(unicode: false));
            AddColumn("dbo.registration", "TopazSigImgHeight", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            // Columns are dropped in the reverse of the order Up added them, and any values stored
            // in them are lost.
            DropColumn("dbo.registration", "TopazSigImgHeight");
            DropColumn("dbo.registration", "TopazSigImgWidth");
            DropColumn("dbo.registration", "TopazSig");
        }
    }
}

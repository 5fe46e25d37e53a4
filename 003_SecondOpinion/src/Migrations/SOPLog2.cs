/*
 * Migration that adds ten non-nullable integer columns to dbo.soplog, each named with a "Ver"
 * suffix. Down removes the same ten columns.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class SOPLog2 : DbMigration
    {
        public override void Up()
        {
            // None of these columns declares a defaultValue, so every value comes from whatever
            // writes the soplog rows.
            AddColumn("dbo.soplog", "xdocVer", c => c.Int(nullable: false));
            AddColumn("dbo.soplog", "med01Ver", c => c.Int(nullable: false));
            AddColumn("dbo.soplog", "xuserVer", c => c.Int(nullable: false));
            AddColumn("dbo.soplog", "asdiagramVer", c => c.Int(nullable: false));
            AddColumn("dbo.soplog", "asgenhraVer", c => c.Int(nullable: false));
            AddColumn("dbo.soplog", "allannotationsVer", c => c.Int(nullable: false));
            AddColumn("dbo.soplog", "lesionannotationsVer", c => c.Int(nullable: false));
            // This name and BiopsyannotationspvsVer begin with a capital letter, unlike the other
            // eight; any mapping has to use the spelling exactly as written here.
            AddColumn("dbo.soplog", "LesionannotationspvsVer", c => c.Int(nullable: false));
            AddColumn("dbo.soplog", "biopsyannotationsVer", c => c.Int(nullable: false));
            AddColumn("dbo.soplog", "BiopsyannotationspvsVer", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            // Columns are dropped in exactly the reverse of the order Up adds them, so a rollback
            // leaves the table as it was before Up. Any values stored in them are lost.
            DropColumn("dbo.soplog", "BiopsyannotationspvsVer");
            DropColumn("dbo.soplog", "biopsyannotationsVer");
            DropColumn("dbo.soplog", "LesionannotationspvsVer");
            DropColumn("dbo.soplog", "lesionannotationsVer");
            DropColumn("dbo.soplog", "allannotationsVer");
            DropColumn("dbo.soplog", "asgenhraVer");
            DropColumn("dbo.soplog", "asdiagramVer");
            DropColumn("dbo.soplog", "xuserVer");
            DropColumn("dbo.soplog", "med01Ver");
            DropColumn("dbo.soplog", "xdocVer");
        }
    }
}

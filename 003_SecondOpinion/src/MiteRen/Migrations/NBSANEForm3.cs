/*
 * Adds three nullable non-Unicode string columns to the nbsaneform table, and Down drops them
 * again.
 */
namespace MiteRen.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class NBSANEForm3 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.nbsaneform", "Prepubescent", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "ResponseSite", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "SigDay", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            // Columns are dropped in the reverse order of Up, and any values stored in them are
            // lost.
            DropColumn("dbo.nbsaneform", "SigDay");
            DropColumn("dbo.nbsaneform", "ResponseSite");
            DropColumn("dbo.nbsaneform", "Prepubescent");
        }
    }
}

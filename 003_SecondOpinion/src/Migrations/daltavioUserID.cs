/*
 * Adds a non-Unicode string column DaltavioUserID to the user table, with no nullable flag given;
 * Down drops it along with its values.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class daltavioUserID : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.user", "DaltavioUserID", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.user", "DaltavioUserID");
        }
    }
}

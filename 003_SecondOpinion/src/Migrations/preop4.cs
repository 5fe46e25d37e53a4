/*
 * Migration that replaces the preopquestionnaire table's Date column with separate DateCreated and
 * DateCompleted non-Unicode string columns.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class preop4 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.preopquestionnaire", "DateCreated", c => c.String(unicode: false));
            AddColumn("dbo.preopquestionnaire", "DateCompleted", c => c.String(unicode: false));
            // Dropping Date discards its values; they are not copied into the new columns, and
            // Down restores the column empty.
            DropColumn("dbo.preopquestionnaire", "Date");
        }
        
        public override void Down()
        {
            AddColumn("dbo.preopquestionnaire", "Date", c => c.String(unicode: false));
            DropColumn("dbo.preopquestionnaire", "DateCompleted");
            DropColumn("dbo.preopquestionnaire", "DateCreated");
        }
    }
}

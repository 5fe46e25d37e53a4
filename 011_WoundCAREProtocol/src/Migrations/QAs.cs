/*
 * Entity Framework migration that adds three QA columns (a comment, an integer author and a
 * creation date) to both the wcharacteristics and whistory tables, and removes them again on
 * rollback.
 */
namespace WoundCAREProtocol.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class QAs : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.wcharacteristics", "QAComment", c => c.String(nullable: false));
            AddColumn("dbo.wcharacteristics", "QAAuther", c => c.Int(nullable: false));
            AddColumn("dbo.wcharacteristics", "QACreatedDt", c => c.DateTime(nullable: false));
            AddColumn("dbo.whistory", "QAComment", c => c.String(nullable: false));
            AddColumn("dbo.whistory", "QAAuther", c => c.Int(nullable: false));
            AddColumn("dbo.whistory", "QACreatedDt", c => c.DateTime(nullable: false));
        }
        
        public override void Down()
        {
            // Down drops the same six columns in the reverse of the order in which Up added them,
            // whistory first, so a rollback leaves both tables with their earlier columns.
            DropColumn("dbo.whistory", "QACreatedDt");
            DropColumn("dbo.whistory", "QAAuther");
            DropColumn("dbo.whistory", "QAComment");
            DropColumn("dbo.wcharacteristics", "QACreatedDt");
            DropColumn("dbo.wcharacteristics", "QAAuther");
            DropColumn("dbo.wcharacteristics", "QAComment");
        }
    }
}

namespace MiteRen.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Resources;
    
    public sealed partial class VitalsErroredDate : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.vital", "ErroredDate", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.vital", "ErroredDate");
        }
    }
}

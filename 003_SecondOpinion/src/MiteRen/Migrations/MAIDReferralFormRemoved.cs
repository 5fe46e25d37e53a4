namespace MiteRen.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Resources;
    
    public sealed partial class MAIDReferralFormRemoved : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.maidintakeform", "ReferralFrom");
        }
        
        public override void Down()
        {
            AddColumn("dbo.maidintakeform", "ReferralFrom", c => c.String(nullable: false));
        }
    }
}

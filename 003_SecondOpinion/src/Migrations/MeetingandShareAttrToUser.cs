namespace SecondOpinion.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Entity;
    using System.Data.Entity.Core.Metadata.Edm;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Data.Entity.ModelConfiguration;
    
    public sealed partial class MeetingandShareAttrToUser : DbMigration
    {
        public override void Up()
        {
            AddColumn("User", "CreateMeetings", c => c.Boolean(nullable: false));
            AddColumn("User", "CreateShares", c => c.Boolean(nullable: false));
            Sql("UPDATE `secondopinionnet`.`user` SET `CreateMeetings`=1, `CreateShares`=1 WHERE `UserID`>='0';");
        }
        
        public override void Down()
        {
            DropColumn("User", "CreateShares");
            DropColumn("User", "CreateMeetings");
        }
    }
}

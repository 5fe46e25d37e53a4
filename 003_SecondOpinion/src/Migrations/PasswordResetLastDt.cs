/*
 * Schema migration that adds a non-nullable PasswordResetLastDt date column to dbo.user; Down
 * drops the column again, and its values with it.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PasswordResetLastDt : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.user", "PasswordResetLastDt", c => c.DateTime(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.user", "PasswordResetLastDt");
        }
    }
}

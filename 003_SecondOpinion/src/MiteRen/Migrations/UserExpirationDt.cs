/*
 * Adds a required date-time ExpirationDt column to the user table, and Down removes it with its
 * values.
 */
namespace MiteRen.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class UserExpirationDt : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.user", "ExpirationDt", c => c.DateTime(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.user", "ExpirationDt");
        }
    }
}

/*
 * Adds a required reset token string and its creation timestamp to the user table; Down drops both
 * columns in the reverse order of Up.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AccountRecovery : DbMigration
    {
        public override void Up()
        {
            AddColumn("user", "resetToken", c => c.String(nullable: false));
            AddColumn("user", "resetTokenCreatedDt", c => c.DateTime(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("user", "resetTokenCreatedDt");
            DropColumn("user", "resetToken");
        }
    }
}

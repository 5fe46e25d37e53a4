/*
 * Schema migration: Up adds a required registrationToken string and a registrationTokenExp date to
 * dbo.user.
 */
using System;
using System.Data.Entity.Migrations;
    
namespace SecondOpinion.Migrations
{
    public partial class registrationToken : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.user", "registrationToken", c => c.String(nullable: false));
            AddColumn("dbo.user", "registrationTokenExp", c => c.DateTime(nullable: false));
        }
        
        /// <summary>
        /// Drops the two columns in the reverse order that Up added them, which undoes Up exactly.
        /// </summary>
        public override void Down()
        {
            DropColumn("dbo.user", "registrationTokenExp");
            DropColumn("dbo.user", "registrationToken");
        }
    }
}

/*
 * Adds an SDMPhoneNumber text column to maidintakeform and renames NextOfKin to SDM, undoing both
 * on rollback.
 */
namespace MiteRen.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class MaidFormUpdate : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.maidintakeform", "SDMPhoneNumber", c => c.String(unicode: false));
            // MySQL CHANGE renames the column and restates its type as longtext in one step, which
            // keeps the existing values.
            Sql("alter table `maidintakeform` CHANGE `NextOfKin` `SDM` longtext");
        }
        
        public override void Down()
        {
            DropColumn("dbo.maidintakeform", "SDMPhoneNumber");
            Sql("alter table `maidintakeform` CHANGE `SDM` `NextOfKin` longtext");
        }
    }
}

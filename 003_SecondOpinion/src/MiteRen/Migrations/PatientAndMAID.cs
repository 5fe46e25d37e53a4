/*
 * Adds a bounded MiddleName column to the patient table and three contact columns to
 * maidintakeform. Down drops all four columns in reverse order.
 */
namespace MiteRen.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PatientAndMAID : DbMigration
    {
        public override void Up()
        {
            // Unlike the other columns, this one is capped at 50 characters and given the nvarchar
            // store type explicitly.
            AddColumn("dbo.patient", "MiddleName", c => c.String(maxLength: 50, unicode: false, storeType: "nvarchar"));
            AddColumn("dbo.maidintakeform", "PhoneNumber", c => c.String(unicode: false));
            AddColumn("dbo.maidintakeform", "AlternatePhoneNumber", c => c.String(unicode: false));
            AddColumn("dbo.maidintakeform", "Address", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.maidintakeform", "Address");
            DropColumn("dbo.maidintakeform", "AlternatePhoneNumber");
            DropColumn("dbo.maidintakeform", "PhoneNumber");
            DropColumn("dbo.patient", "MiddleName");
        }
    }
}

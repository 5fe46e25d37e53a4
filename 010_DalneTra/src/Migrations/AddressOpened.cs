/*
 * Changes the dbo.medicalhistory table through Entity Framework. Up splits one primary-care
 * address column into five string columns, and Down restores the single column and removes the
 * five.
 */
namespace DalneTra.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddressOpened : DbMigration
    {
        public override void Up()
        {
            // Each new column is a non-Unicode string with no length given, the same type Down
            // uses when it re-creates the column being replaced.
            AddColumn("dbo.medicalhistory", "PCPAddrL1", c => c.String(unicode: false));
            AddColumn("dbo.medicalhistory", "PCPAddrL2", c => c.String(unicode: false));
            AddColumn("dbo.medicalhistory", "PCPCity", c => c.String(unicode: false));
            AddColumn("dbo.medicalhistory", "PCPState", c => c.String(unicode: false));
            AddColumn("dbo.medicalhistory", "PCPZip", c => c.String(unicode: false));
            DropColumn("dbo.medicalhistory", "PCPAddr1");
        }
        
        public override void Down()
        {
            AddColumn("dbo.medicalhistory", "PCPAddr1", c => c.String(unicode: false));
            // Columns are dropped in the reverse order of Up's adds, after the old column has been
            // re-created.
            DropColumn("dbo.medicalhistory", "PCPZip");
            DropColumn("dbo.medicalhistory", "PCPState");
            DropColumn("dbo.medicalhistory", "PCPCity");
            DropColumn("dbo.medicalhistory", "PCPAddrL2");
            DropColumn("dbo.medicalhistory", "PCPAddrL1");
        }
    }
}

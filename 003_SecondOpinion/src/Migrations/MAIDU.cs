/*
 * Removes the DateOfWrittenRequest column from the MAID intake form table and seeds four
 * MAIDPatientLocation rows into the category table, while Down restores only the column.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class MAIDU : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.maidintakeform", "DateOfWrittenRequest");
            // All four rows share the Name 'MAIDPatientLocation' and differ only in Value.
            Sql("INSERT INTO category (Name, Value) VALUES ('MAIDPatientLocation', 'Hospital');");
            Sql("INSERT INTO category (Name, Value) VALUES ('MAIDPatientLocation', 'Room');");
            Sql("INSERT INTO category (Name, Value) VALUES ('MAIDPatientLocation', 'Home');");
            Sql("INSERT INTO category (Name, Value) VALUES ('MAIDPatientLocation', 'Hospice');");
        }
        
        public override void Down()
        {
            AddColumn("dbo.maidintakeform", "DateOfWrittenRequest", c => c.String(nullable: false));
        }
    }
}

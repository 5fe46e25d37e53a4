/*
 * Adds a non-nullable boolean isRealDoctor to Doctor and sets it to 1 for rows with doctorid above
 * 0; Down removes the column again.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class isRealDoctorToDoctor : DbMigration
    {
        public override void Up()
        {
            AddColumn("Doctor", "isRealDoctor", c => c.Boolean(nullable: false));
            Sql("update `doctor` set `isrealdoctor` = 1 where `doctorid` >0;");
        }
        
        public override void Down()
        {
            DropColumn("Doctor", "isRealDoctor");
        }
    }
}

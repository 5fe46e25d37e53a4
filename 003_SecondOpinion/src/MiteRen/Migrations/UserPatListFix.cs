/*
 * Replaces the user and patient tables' single-link foreign key columns with a many-to-many join
 * table, userpatients. Up removes the old constraints, indexes and columns. Down rebuilds them and
 * drops the join table.
 */
namespace MiteRen.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class UserPatListFix : DbMigration
    {
        public override void Up()
        {
            // The foreign keys are dropped first, because their indexes and columns cannot be
            // removed while a constraint still depends on them.
            DropForeignKey("dbo.user", "Patient_PatientID", "dbo.patient");
            DropForeignKey("dbo.patient", "User_UserID", "dbo.user");
            DropIndex("dbo.user", new[] { "Patient_PatientID" });
            DropIndex("dbo.patient", new[] { "User_UserID" });
            // The composite primary key allows each user–patient pair only once. The cascade
            // deletes remove a pair's row when its user or its patient is deleted.
            CreateTable(
                "dbo.userpatients",
                c => new
                    {
                        User_UserID = c.Int(nullable: false),
                        Patient_PatientID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.User_UserID, t.Patient_PatientID })
                .ForeignKey("dbo.user", t => t.User_UserID, cascadeDelete: true)
                .ForeignKey("dbo.patient", t => t.Patient_PatientID, cascadeDelete: true)
                .Index(t => t.User_UserID)
                .Index(t => t.Patient_PatientID);
            
            DropColumn("dbo.user", "Patient_PatientID");
            DropColumn("dbo.patient", "User_UserID");
        }
        
        public override void Down()
        {
            // The old columns return as nullable ints. The join table is then removed in the order
            // constraint, index and table, before the old indexes and non-cascading keys are
            // rebuilt.
            AddColumn("dbo.patient", "User_UserID", c => c.Int());
            AddColumn("dbo.user", "Patient_PatientID", c => c.Int());
            DropForeignKey("dbo.userpatients", "Patient_PatientID", "dbo.patient");
            DropForeignKey("dbo.userpatients", "User_UserID", "dbo.user");
            DropIndex("dbo.userpatients", new[] { "Patient_PatientID" });
            DropIndex("dbo.userpatients", new[] { "User_UserID" });
            DropTable("dbo.userpatients");
            CreateIndex("dbo.patient", "User_UserID");
            CreateIndex("dbo.user", "Patient_PatientID");
            AddForeignKey("dbo.patient", "User_UserID", "dbo.user", "UserID", cascadeDelete: false);
            AddForeignKey("dbo.user", "Patient_PatientID", "dbo.patient", "PatientID", cascadeDelete: false);
        }
    }
}

/*
 * A migration that gives each Patient an optional link to a User through a nullable
 * PatientUser_UserID column. Down drops the index and key before the column they depend on.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class PatientUser : DbMigration
    {
        public override void Up()
        {
            AddColumn("Patient", "PatientUser_UserID", c => c.Int());
            AddForeignKey("Patient", "PatientUser_UserID", "User", "UserID");
            CreateIndex("Patient", "PatientUser_UserID");
        }
        
        public override void Down()
        {
            DropIndex("Patient", new[] { "PatientUser_UserID" });
            DropForeignKey("Patient", "PatientUser_UserID", "User");
            DropColumn("Patient", "PatientUser_UserID");
        }
    }
}

/*
 * Migration that links documents to community files through a nullable foreign key and seeds two
 * document types for the shortcut, one for each parent kind.
 */
using System.Data.Entity.Migrations;

namespace SecondOpinion.Migrations
{
    public partial class CommFile : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.document", "CommFile_CommunityFileID", c => c.Int());
            AddForeignKey("dbo.document", "CommFile_CommunityFileID", "dbo.communityfile", "CommunityFileID");
            CreateIndex("dbo.document", "CommFile_CommunityFileID");

            // Raw SQL with backtick quoting is written for MySQL; the two inserts differ only in
            // ParentIDType (Patient, then Referral) and use the same GUID.
            Sql("INSERT INTO `documenttype` (`Name`, `ViewPageName`, `ViewControlName`, `ParentIDType`, `CreatedDt`, `UpdatedDt`, `isPlugin`, `GUID`, `ShowInNewDocList`) VALUES ('Community File Shortcut', 'uploadfile-form.aspx', 'ViewOther.ascx', 'Patient', '2020-12-21 00:00:00', '2020-12-21 00:00:00', '0', 'b70cfc4f-ed90-44a6-b4b1-aaa90105d9ad', '0');");
            Sql("INSERT INTO `documenttype` (`Name`, `ViewPageName`, `ViewControlName`, `ParentIDType`, `CreatedDt`, `UpdatedDt`, `isPlugin`, `GUID`, `ShowInNewDocList`) VALUES ('Community File Shortcut', 'uploadfile-form.aspx', 'ViewOther.ascx', 'Referral', '2020-12-21 00:00:00', '2020-12-21 00:00:00', '0', 'b70cfc4f-ed90-44a6-b4b1-aaa90105d9ad', '0');");
        }
        
        public override void Down()
        {
            // Down reverses only the schema change; the two documenttype rows inserted by Up are
            // not deleted here.
            DropIndex("dbo.document", new[] { "CommFile_CommunityFileID" });
            DropForeignKey("dbo.document", "CommFile_CommunityFileID", "dbo.communityfile");
            DropColumn("dbo.document", "CommFile_CommunityFileID");
        }
    }
}

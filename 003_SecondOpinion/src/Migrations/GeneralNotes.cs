/*
 * An Entity Framework migration that adds a GeneralNote table tied to Document rows and registers
 * a "General Note" document type. Up builds the table and inserts the type rows. Down removes the
 * table along with its foreign key and index.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class GeneralNotes : DbMigration
    {
        public override void Up()
        {
            // Document_DocumentID is the only nullable column, so a note can be saved without a
            // document. The foreign key and the index are both built on that column.
            CreateTable(
                "GeneralNote",
                c => new
                    {
                        GeneralNoteID = c.Int(nullable: false, identity: true),
                        NoteText = c.String(nullable: false),
                        Status = c.String(nullable: false),
                        Verified = c.Boolean(nullable: false),
                        xApp = c.Int(nullable: false),
                        CreatedDt = c.DateTime(nullable: false),
                        UpdatedDt = c.DateTime(nullable: false),
                        CreatedBy = c.String(nullable: false),
                        Document_DocumentID = c.Int(),
                    })
                .PrimaryKey(t => t.GeneralNoteID)
                .ForeignKey("Document", t => t.Document_DocumentID)
                .Index(t => t.Document_DocumentID);
            
            // Add DocumentType table records:
            Sql("INSERT INTO `documenttype` (`Name`, `ViewPageName`, `ViewControlName`, `LargeIcon`, `ParentIDType`, `CreatedDt`, `UpdatedDt`) VALUES ('General Note', 'generalnotes-form.aspx', 'generalnotes-form.aspx', 'Notes-128.png', 'Patient', '2013-09-09 15:30:16', '2013-09-09 15:30:16');");
            // This row differs from the previous one only in ParentIDType, so General Note is
            // offered under both Patient and Referral parents.
            Sql("INSERT INTO `documenttype` (`Name`, `ViewPageName`, `ViewControlName`, `LargeIcon`, `ParentIDType`, `CreatedDt`, `UpdatedDt`) VALUES ('General Note', 'generalnotes-form.aspx', 'generalnotes-form.aspx', 'Notes-128.png', 'Referral', '2013-09-09 15:30:16', '2013-09-09 15:30:16');");
        }
        
        public override void Down()
        {
            // The foreign key is removed before the index that backs it, which is the reverse of
            // the order in which Up attaches them.
            DropForeignKey("GeneralNote", "Document_DocumentID", "Document");
            DropIndex("GeneralNote", new[] { "Document_DocumentID" });
            // The table is dropped last, after the foreign key on its column and its index are
            // removed.
            DropTable("GeneralNote");
        }
    }
}

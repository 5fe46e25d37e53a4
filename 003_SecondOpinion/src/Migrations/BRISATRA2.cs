/*
 * Adds a required integer BackPainDiagramDocumentID column to brisatraintakeform; Down removes it.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class BRISATRA2 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.brisatraintakeform", "BackPainDiagramDocumentID", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            // Dropping the column discards any values stored in it.
            DropColumn("dbo.brisatraintakeform", "BackPainDiagramDocumentID");
        }
    }
}

/*
 * Adds the non-nullable integer columns LetterDrafted and DocsUploaded to the
 * reviewbaruclaanoscopy table.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public sealed partial class rbDALMETECMore : DbMigration
    {
        public override void Up()
        {
            AddColumn("reviewbaruclaanoscopy", "LetterDrafted", c => c.Int(nullable: false));
            AddColumn("reviewbaruclaanoscopy", "DocsUploaded", c => c.Int(nullable: false));
        }
        
        /// <summary>
        /// Down drops the two columns in the reverse of Up's order, so rolling back restores the
        /// previous schema.
        /// </summary>
        public override void Down()
        {
            DropColumn("reviewbaruclaanoscopy", "DocsUploaded");
            DropColumn("reviewbaruclaanoscopy", "LetterDrafted");
        }
    }
}

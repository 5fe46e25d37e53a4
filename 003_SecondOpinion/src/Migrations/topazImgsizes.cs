/*
 * Entity Framework migration that adds the nullable string columns TopazSigImgWidth and
 * TopazSigImgHeight, each at most 20 characters, to dbo.consent, and drops them again on rollback.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class topazImgsizes : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.consent", "TopazSigImgWidth", c => c.String(maxLength:20));
            AddColumn("dbo.consent", "TopazSigImgHeight", c => c.String(maxLength:20));
        }
        
        public override void Down()
        {
            // Drops the columns in the reverse order that Up added them.
            DropColumn("dbo.consent", "TopazSigImgHeight");
            DropColumn("dbo.consent", "TopazSigImgWidth");
        }
    }
}

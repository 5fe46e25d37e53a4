/*
 * Adds a nullable non-Unicode Summary text column to maidclinicalnote; Down drops the column and
 * any text stored in it.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class MAIDClinicalNote1 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.maidclinicalnote", "Summary", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.maidclinicalnote", "Summary");
        }
    }
}

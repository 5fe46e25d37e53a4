/*
 * Adds two non-Unicode string columns, Tested and TestedAddtnlInfo, to dbo.covid19; Down removes
 * them again.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Covid19Tested : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.covid19", "Tested", c => c.String(unicode: false));
            AddColumn("dbo.covid19", "TestedAddtnlInfo", c => c.String(unicode: false));
        }
        
        /// <summary>
        /// Reverses Up, dropping the two columns in the opposite order.
        /// </summary>
        public override void Down()
        {
            DropColumn("dbo.covid19", "TestedAddtnlInfo");
            DropColumn("dbo.covid19", "Tested");
        }
    }
}

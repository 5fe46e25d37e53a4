/*
 * Migration that removes five string columns from dbo.bispeechq. Down adds them back as required
 * strings.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class bilingualspeechquestionnaire2 : DbMigration
    {
        public override void Up()
        {
            // The stored values are lost here for good. Down restores only the columns, not their
            // contents.
            DropColumn("dbo.bispeechq", "ChildName");
            DropColumn("dbo.bispeechq", "DOB");
            DropColumn("dbo.bispeechq", "Gender");
            DropColumn("dbo.bispeechq", "MedicareNumber");
            DropColumn("dbo.bispeechq", "EmailAddress");
        }
        
        public override void Down()
        {
            // Columns come back in the reverse of Up's drop order.
            AddColumn("dbo.bispeechq", "EmailAddress", c => c.String(nullable: false));
            AddColumn("dbo.bispeechq", "MedicareNumber", c => c.String(nullable: false));
            AddColumn("dbo.bispeechq", "Gender", c => c.String(nullable: false));
            AddColumn("dbo.bispeechq", "DOB", c => c.String(nullable: false));
            AddColumn("dbo.bispeechq", "ChildName", c => c.String(nullable: false));
        }
    }
}

/*
 * Adds a required FormGroup text column to the SigRConnection table, and Down drops that same
 * column to undo the change.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class FormGroupToSigR : DbMigration
    {
        public override void Up()
        {
            AddColumn("SigRConnection", "FormGroup", c => c.String(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("SigRConnection", "FormGroup");
        }
    }
}

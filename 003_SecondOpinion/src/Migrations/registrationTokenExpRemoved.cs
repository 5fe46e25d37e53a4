namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class registrationTokenExpRemoved : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.user", "registrationTokenExp");
        }
        
        /// <summary>
        /// Recreated as a required date; the values dropped by Up are not restored.
        /// </summary>
        public override void Down()
        {
            AddColumn("dbo.user", "registrationTokenExp", c => c.DateTime(nullable: false));
        }
    }
}

namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class GlucoseVitalsTimeStamp : DbMigration
    {
        public override void Up()
        {
            AddColumn("glucosevitals", "TimeStamp", c => c.DateTime(nullable: false));
			// TimeStamp is added before DateTime is dropped. Values are copied from DateTime into
			// TimeStamp.
			Sql("UPDATE glucosevitals SET TimeStamp = DateTime");
			DropColumn("glucosevitals", "DateTime");
        }
        
        public override void Down()
        {
            AddColumn("glucosevitals", "DateTime", c => c.DateTime(nullable: false));
            DropColumn("glucosevitals", "TimeStamp");
        }
    }
}

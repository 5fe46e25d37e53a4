/*
 * Adds seven non-nullable integer columns to the vitaldevice table, one per weekday, and removes
 * them when the migration is rolled back. Up runs on apply and Down on revert, while the companion
 * partial class supplies the migration Id and target model.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class VitalDeviceRDays : DbMigration
    {
        public override void Up()
        {
            // The default of 0 gives rows already in the table a value, which a non-nullable
            // column requires.
            AddColumn("vitaldevice", "RMonday", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("vitaldevice", "RTuesday", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("vitaldevice", "RWednesday", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("vitaldevice", "RThursday", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("vitaldevice", "RFriday", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("vitaldevice", "RSaturday", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("vitaldevice", "RSunday", c => c.Int(nullable: false, defaultValue: 0));
        }
        
        public override void Down()
        {
            // Drops the same seven columns in reverse order of Up.
            DropColumn("vitaldevice", "RSunday");
            DropColumn("vitaldevice", "RSaturday");
            DropColumn("vitaldevice", "RFriday");
            DropColumn("vitaldevice", "RThursday");
            DropColumn("vitaldevice", "RWednesday");
            DropColumn("vitaldevice", "RTuesday");
            DropColumn("vitaldevice", "RMonday");
        }
    }
}

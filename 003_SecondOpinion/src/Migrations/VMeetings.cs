/*
 * Creates the VMeeting table with an auto-increment integer key and a required RoomKey string;
 * Down drops the whole table with its rows.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class VMeetings : DbMigration
    {
        public override void Up()
        {
            // The database assigns the VMeetingID values, which also serve as the primary key.
            CreateTable(
                "VMeeting",
                c => new
                    {
                        VMeetingID = c.Int(nullable: false, identity: true),
                        RoomKey = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.VMeetingID);
            
        }
        
        public override void Down()
        {
            DropTable("VMeeting");
        }
    }
}

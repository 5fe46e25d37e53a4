/*
 * Replaces the vmh table's MeetingID string column with two non-Unicode string columns, pMeetingID
 * and MeetingLink, and Down reverses this.
 */
namespace MiteRen.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class MeetingLink : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.vmh", "pMeetingID", c => c.String(unicode: false));
            AddColumn("dbo.vmh", "MeetingLink", c => c.String(unicode: false));
            // Both new columns are added before MeetingID is dropped, and no values are moved
            // between them.
            DropColumn("dbo.vmh", "MeetingID");
        }
        
        public override void Down()
        {
            AddColumn("dbo.vmh", "MeetingID", c => c.String(unicode: false));
            DropColumn("dbo.vmh", "MeetingLink");
            DropColumn("dbo.vmh", "pMeetingID");
        }
    }
}

/*
 * Drops the ClientDeviceKey column from RstDevices. Down adds it back as nullable non-Unicode
 * text, but the dropped values are gone.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class RemClientDeviceSecret : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.RstDevices", "ClientDeviceKey");
        }
        
        public override void Down()
        {
            AddColumn("dbo.RstDevices", "ClientDeviceKey", c => c.String(unicode: false));
        }
    }
}

/*
 * Creates the vmh table through a migration and drops it on rollback; the table holds a required
 * VMH1 string with a ValidFrom and ValidTo window and a creation date.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Migrations;
    
    public partial class VMH : DbMigration
    {
        public override void Up()
        {
            // VMHID is an identity column assigned by the database, and every other column is
            // required.
            CreateTable(
                "dbo.vmh",
                c => new
                    {
                        VMHID = c.Int(nullable: false, identity: true),
                        VMH1 = c.String(nullable: false),
                        ValidFrom = c.DateTime(nullable: false),
                        ValidTo = c.DateTime(nullable: false),
                        DateCreated = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.VMHID);
            
        }
        
        public override void Down()
        {
            // The table has no index or foreign key, so it can be dropped directly.
            DropTable("dbo.vmh");
        }
    }
}

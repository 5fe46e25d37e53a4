/*
 * Data-only migration that sets ViewOnlyPublicAttr to 1 for users whose Roles is exactly
 * 'patientuser'.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class patientUserVPOTrue : DbMigration
    {
        public override void Up()
        {
            Sql("update `user` set `ViewOnlyPublicAttr`=1 where `Roles`='patientuser' and `userid`>=0");
        }
        
        /// <summary>
        /// Empty, so rolling back keeps the updated flags.
        /// </summary>
        public override void Down()
        {
        }
    }
}

/*
 * Adds a non-nullable boolean ViewRefContentAttr to User, then sets it to 1 for every row whose
 * UserID compares at least '0'; Down drops the column.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ViewRefContentToUser : DbMigration
    {
        public override void Up()
        {
            AddColumn("User", "ViewRefContentAttr", c => c.Boolean(nullable: false));
            Sql("UPDATE `secondopinionnet`.`user` SET `ViewRefContentAttr`=1 WHERE `UserID`>='0';");
        }
        
        public override void Down()
        {
            DropColumn("User", "ViewRefContentAttr");
        }
    }
}

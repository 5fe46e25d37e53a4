/*
 * Adds three more nullable non-Unicode string columns to the nbsaneform table, and Down drops them
 * again.
 */
namespace MiteRen.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class NBSANEForm8 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.nbsaneform", "GenderIdentity", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "OtherLanguage", c => c.String(unicode: false));
            AddColumn("dbo.nbsaneform", "OtherSigDay", c => c.String(unicode: false));
        }
        
        public override void Down()
        {
            // Down drops the three columns in the reverse order of Up, and their stored values are
            // discarded.
            DropColumn("dbo.nbsaneform", "OtherSigDay");
            DropColumn("dbo.nbsaneform", "OtherLanguage");
            DropColumn("dbo.nbsaneform", "GenderIdentity");
        }
    }
}

/*
 * Replaces the AccessRequestToPatient column of complianceformtransaction with an AccessToPatient
 * column, and Down swaps them back.
 */
namespace MiteRen.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class PatientAccessRequests4 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.complianceformtransaction", "AccessToPatient", c => c.String(unicode: false));
            // The new column is added and the old one dropped, so values in the old column are not
            // copied over and are lost.
            DropColumn("dbo.complianceformtransaction", "AccessRequestToPatient");
        }
        
        public override void Down()
        {
            AddColumn("dbo.complianceformtransaction", "AccessRequestToPatient", c => c.String(unicode: false));
            DropColumn("dbo.complianceformtransaction", "AccessToPatient");
        }
    }
}

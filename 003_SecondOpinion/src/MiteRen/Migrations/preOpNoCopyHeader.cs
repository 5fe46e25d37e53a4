namespace MiteRen.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Resources;
    
    public sealed partial class preOpNoCopyHeader : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.preopquestionnaire", "PatientName");
            DropColumn("dbo.preopquestionnaire", "PatientDOB");
            DropColumn("dbo.preopquestionnaire", "HospitalIdentificationNumber");
        }
        
        public override void Down()
        {
            AddColumn("dbo.preopquestionnaire", "HospitalIdentificationNumber", c => c.String(nullable: false));
            AddColumn("dbo.preopquestionnaire", "PatientDOB", c => c.String(nullable: false));
            AddColumn("dbo.preopquestionnaire", "PatientName", c => c.String(nullable: false));
        }
    }
}

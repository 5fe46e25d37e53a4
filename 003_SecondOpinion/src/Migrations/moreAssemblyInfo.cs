namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class moreAssemblyInfo : DbMigration
    {
        public override void Up()
        {
            AddColumn("DocumentType", "PAssembly_PAssemblyID", c => c.Int());
            AddColumn("PAssembly", "FormClass", c => c.String(nullable: false));
            AddForeignKey("DocumentType", "PAssembly_PAssemblyID", "PAssembly", "PAssemblyID");
            CreateIndex("DocumentType", "PAssembly_PAssemblyID");
            Sql("UPDATE `secondopinionnet`.`PAssembly` SET `FormClass`='MedHistoryForm' WHERE `DLL`='FormPlugin-MedHistory.dll' AND `PAssemblyID`>='0';"
                +"UPDATE `secondopinionnet`.`PAssembly` SET `FormClass`='MedHistoryForm' WHERE `DLL`='FormPlugin-MedHistory.dll' AND `PAssemblyID`>='0';"
                + "UPDATE `secondopinionnet`.`documenttype` SET `passembly_passemblyid`=(SELECT `passemblyid` from `passembly` WHERE `dll`='FormPlugin-MedHistory.dll') WHERE `documenttypeid`>='0' and `viewpagename`='Plugins/MedicalHistory/MedHistoryForm.aspx';"
                + "UPDATE `secondopinionnet`.`PAssembly` SET `FormClass`='XRayForm' WHERE `DLL`='FormPlugin-XRay.dll' AND `PAssemblyID`>='0';"
                + "UPDATE `secondopinionnet`.`documenttype` SET `passembly_passemblyid`=(SELECT `passemblyid` from `passembly` WHERE `dll`='FormPlugin-XRay.dll') WHERE `documenttypeid`>='0' and `viewpagename`='Plugins/XRay/XRayForm.aspx';"
                + "UPDATE `secondopinionnet`.`PAssembly` SET `FormClass`='OralHealthForm' WHERE `DLL`='FormPlugin-OralHealth.dll' AND `PAssemblyID`>='0';"
                + "UPDATE `secondopinionnet`.`documenttype` SET `passembly_passemblyid`=(SELECT `passemblyid` from `passembly` WHERE `dll`='FormPlugin-OralHealth.dll') WHERE `documenttypeid`>='0' and `viewpagename`='Plugins/OralHealth/OralHealthForm.aspx';"
                + "UPDATE `secondopinionnet`.`PAssembly` SET `FormClass`='DermatologyForm' WHERE `DLL`='FormPlugin-Dermatology.dll' AND `PAssemblyID`>='0';"
                + "UPDATE `secondopinionnet`.`documenttype` SET `passembly_passemblyid`=(SELECT `passemblyid` from `passembly` WHERE `dll`='FormPlugin-Dermatology.dll') WHERE `documenttypeid`>='0' and `viewpagename`='Plugins/Dermatology/DermatologyForm.aspx';"
                + "UPDATE `secondopinionnet`.`PAssembly` SET `FormClass`='CervicalCancerForm' WHERE `DLL`='FormPlugin-CervicalCancer.dll' AND `PAssemblyID`>='0';"
                + "UPDATE `secondopinionnet`.`documenttype` SET `passembly_passemblyid`=(SELECT `passemblyid` from `passembly` WHERE `dll`='FormPlugin-CervicalCancer.dll') WHERE `documenttypeid`>='0' and `viewpagename`='Plugins/CervicalCancer/CervicalCancerForm.aspx';"
                + "UPDATE `secondopinionnet`.`PAssembly` SET `FormClass`='AffiliatePatientForm' WHERE `DLL`='FormPlugin-AffiliatePatient.dll' AND `PAssemblyID`>='0';"
                + "UPDATE `secondopinionnet`.`documenttype` SET `passembly_passemblyid`=(SELECT `passemblyid` from `passembly` WHERE `dll`='FormPlugin-AffiliatePatient.dll') WHERE `documenttypeid`>='0' and `viewpagename`='Plugins/AffiliateProtocol/AffiliatePatientForm.aspx';"
                + "UPDATE `secondopinionnet`.`PAssembly` SET `FormClass`='_default' WHERE `DLL`='StrokeProtocol.dll' AND `PAssemblyID`>='0';"
                + "UPDATE `secondopinionnet`.`documenttype` SET `passembly_passemblyid`=(SELECT `passemblyid` from `passembly` WHERE `dll`='StrokeProtocol.dll') WHERE `documenttypeid`>='0' and `viewpagename`='Plugins/StrokeProtocol/default.aspx';"
                );
        }
        
        public override void Down()
        {
            DropIndex("DocumentType", new[] { "PAssembly_PAssemblyID" });
            DropForeignKey("DocumentType", "PAssembly_PAssemblyID", "PAssembly");
            DropColumn("PAssembly", "FormClass");
            DropColumn("DocumentType", "PAssembly_PAssemblyID");
        }
    }
}

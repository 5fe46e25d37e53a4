/*
 * Data-only migration that changes no schema: it sets the SmallIcon file name of documenttype
 * rows, matched by Name, through raw SQL whose backtick-quoted identifiers and && operator are
 * MySQL syntax.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class iconUpdate : DbMigration
    {
        public override void Up()
        {
            // Each statement changes only rows whose Name matches exactly and whose documenttypeid
            // is not negative; a Name with no matching row simply updates nothing, so running
            // these again is harmless.
            this.Sql("update `documenttype` set `SmallIcon`='CervicalCancer-32.png' where `Name`='Cervical Cancer Form' && `documenttypeid`>=0;");
            this.Sql("update `documenttype` set `SmallIcon`='consultation-32.png' where `Name`='Consultation' && `documenttypeid`>=0;");
            this.Sql("update `documenttype` set `SmallIcon`='Dermatology-32.png' where `Name`='Dermatology Form' && `documenttypeid`>=0;");
            this.Sql("update `documenttype` set `SmallIcon`='Notes-32.png' where `Name`='General Note' && `documenttypeid`>=0;");
            this.Sql("update `documenttype` set `SmallIcon`='OralHealth-32.png' where `Name`='Oral Health Form' && `documenttypeid`>=0;");
            // patient-32.png is also given to 'Affiliate Patient Form' further down, so the two
            // types share an icon.
            this.Sql("update `documenttype` set `SmallIcon`='patient-32.png' where `Name`='Patient' && `documenttypeid`>=0;");
            this.Sql("update `documenttype` set `SmallIcon`='bralatra-32.png' where `Name`='BralaTra Form' && `documenttypeid`>=0;");
            this.Sql("update `documenttype` set `SmallIcon`='review-32.png' where `Name`='Referral' && `documenttypeid`>=0;");
            this.Sql("update `documenttype` set `SmallIcon`='StrokeProtocol-32.png' where `Name`='StrokeProtocol' && `documenttypeid`>=0;");
            this.Sql("update `documenttype` set `SmallIcon`='StrokeProtocolV2-32.png' where `Name`='StrokeProtocolV2' && `documenttypeid`>=0;");
            this.Sql("update `documenttype` set `SmallIcon`='XRay-32.png' where `Name`='XRay Form' && `documenttypeid`>=0;");
            // 'Upload File to Patient' and 'Upload File to Referral' deliberately get the same
            // documentupload-32.png icon.
            this.Sql("update `documenttype` set `SmallIcon`='documentupload-32.png' where `Name`='Upload File to Patient' && `documenttypeid`>=0;");
            this.Sql("update `documenttype` set `SmallIcon`='documentupload-32.png' where `Name`='Upload File to Referral' && `documenttypeid`>=0;");
            this.Sql("update `documenttype` set `SmallIcon`='consent-32.png' where `Name`='Consent Form' && `documenttypeid`>=0;");
            this.Sql("update `documenttype` set `SmallIcon`='patient-32.png' where `Name`='Affiliate Patient Form' && `documenttypeid`>=0;");
            this.Sql("update `documenttype` set `SmallIcon`='Community-Upload-32.png' where `Name`='Upload Community File' && `documenttypeid`>=0;");
            this.Sql("update `documenttype` set `SmallIcon`='patientvisit-32.png' where `Name`='Patient Visit' && `documenttypeid`>=0;");
            this.Sql("update `documenttype` set `SmallIcon`='medhist-32.png' where `Name`='Medical History Form' && `documenttypeid`>=0;");
            this.Sql("update `documenttype` set `SmallIcon`='addvitals-32.png' where `Name`='Add Vitals' && `documenttypeid`>=0;");
        }
        
        /// <summary>
        /// Down is empty, so rolling back leaves the new icon names in place; the earlier SmallIcon
        /// values are not recorded anywhere here.
        /// </summary>
        public override void Down()
        {
        }
    }
}

/*
 * Folds per-patient demographic data into the Patient table, then removes the PatientDemographic
 * table and its "Demographics" documents. Up adds the new Patient columns and Patient links on
 * Address and PhoneNumber, and copies values across with raw MySQL updates. Each copy reaches a
 * patient through the Document row that a PatientDemographic or Comment row points at. Only after
 * the copies does it drop the old keys, columns and table. Down rebuilds the earlier schema but
 * copies no data back.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class DemographicsToPatient : DbMigration
    {
        /// <summary>
        /// Order matters: new columns and keys first, data copies next, then removal of old
        /// constraints, columns, table and rows, because each copy still reads the old link
        /// columns.
        /// </summary>
        public override void Up()
        {
            // Nullable, so existing addresses stay valid with no patient until the copy below sets
            // the link.
            AddColumn("Address", "Patient_PatientID", c => c.Int());
            AddColumn("PhoneNumber", "Patient_PatientID", c => c.Int());
            // Weight is non-nullable, so the copy below wraps its subquery in COALESCE and keeps
            // the column's existing value for a patient with no demographic row.
            AddColumn("Patient", "Weight", c => c.Int(nullable: false));
            // Text fields allow null; a patient with no matching demographic row gets null from
            // the copy's scalar subqueries.
            AddColumn("Patient", "PrimaryLanguage", c => c.String(unicode: false));
            AddColumn("Patient", "Race", c => c.String(unicode: false));
            AddColumn("Patient", "Religion", c => c.String(unicode: false));
            AddColumn("Patient", "MaritalStatus", c => c.String(unicode: false));
            // Keys and indexes exist before the data moves, so every patient id written by the
            // updates must match an existing Patient row.
            AddForeignKey("Address", "Patient_PatientID", "Patient", "PatientID");
            AddForeignKey("PhoneNumber", "Patient_PatientID", "Patient", "PatientID");
            CreateIndex("Address", "Patient_PatientID");
            CreateIndex("PhoneNumber", "Patient_PatientID");

            // Move `patientdemographic` data to `patient` table
            Sql("UPDATE `patient` set `primarylanguage` = (SELECT `primarylanguage` FROM `patientdemographic` where `document_documentid` = (select `documentid` from `document` where `patient_patientid` = `patient`.`patientid` and `documentid`=`patientdemographic`.`document_documentid`))," +
                "`religion` = (SELECT `religion` FROM `patientdemographic` where `document_documentid` = (select `documentid` from `document` where `patient_patientid` = `patient`.`patientid` and `documentid`=`patientdemographic`.`document_documentid`)), " +
                "`race` = (SELECT `race` FROM `patientdemographic` where `document_documentid` = (select `documentid` from `document` where `patient_patientid` = `patient`.`patientid` and `documentid`=`patientdemographic`.`document_documentid`)), " +
                "`weight` = COALESCE((SELECT `weight` FROM `patientdemographic` where `document_documentid` = (select `documentid` from `document` where `patient_patientid` = `patient`.`patientid` and `documentid`=`patientdemographic`.`document_documentid`)), `weight`), " +
                "`maritalstatus` = (SELECT `maritalstatus` FROM `patientdemographic` where `document_documentid` = (select `documentid` from `document` where `patient_patientid` = `patient`.`patientid` and `documentid`=`patientdemographic`.`document_documentid`)) " +
                "where `patient`.`patientid` > 0");

            // Move Demographics comments to 'patient'
            Sql("UPDATE `comment` set `patient_patientid` = (SELECT `patient_patientid` FROM `document` where `documentid` = `comment`.`document_documentid` and `document`.`documenttype_documenttypeid` = 3), `document_documentid` = IF(`patient_patientid` is not null, null, `document_documentid`) where `comment`.`commentid` > 0 and `comment`.`document_documentid` is not null");

            // Move phone numbers to patient 
            Sql("UPDATE `phonenumber` set `patient_patientid` = (SELECT `patient_patientid` FROM `document` where `documentid` = (select `document_documentid` from `patientdemographic` where `patientdemographic`.`patientdemographicid` = `phonenumber`.`patientdemographic_patientdemographicid`)), `patientdemographic_patientdemographicid` = IF(`patientdemographic_patientdemographicid` is not null, null, `patientdemographic_patientdemographicid`) where `phonenumber`.`phonenumberid` > 0 and `patientdemographic_patientdemographicid` is not null");

            // Move Addresses to patient 
            Sql("UPDATE `address` set `patient_patientid` = (SELECT `patient_patientid` FROM `document` where `documentid` = (select `document_documentid` from `patientdemographic` where `patientdemographic`.`patientdemographicid` = `address`.`patientdemographic_patientdemographicid`)), `patientdemographic_patientdemographicid` = IF(`patientdemographic_patientdemographicid` is not null, null, `patientdemographic_patientdemographicid`) where `address`.`addressid` > 0 and `patientdemographic_patientdemographicid` is not null");

            // Delete current Patient Demographic Foreign Keys
            Sql("alter table `Address` drop foreign key `PatientDemographic_Addresses`");
            // The old foreign keys and indexes are dropped by their existing names in raw SQL, and
            // this must come before the DropColumn and DropTable calls below, since MySQL will not
            // drop a column still used by a foreign key.
            Sql("alter table `Address` drop index `PatientDemographic_PatientDemographicID`");
            Sql("alter table `PhoneNumber` drop foreign key `PatientDemographic_PhoneNumbers`");
            Sql("alter table `PhoneNumber` drop index `PatientDemographic_PatientDemographicID`");
            // Removing this key frees PatientDemographic from Document, so the table can be
            // dropped and Document rows deleted afterwards.
            Sql("alter table `PatientDemographic` drop foreign key `PatientDemographic_Document`");
            Sql("alter table `PatientDemographic` drop index `Document_DocumentID`");
            
            // Drop unused columns, delete the patientdemographic table
            DropColumn("Address", "PatientDemographic_PatientDemographicID");
            // The copies above have already moved each phone number's link to its patient and
            // nulled the old link, so nothing still needs this column.
            DropColumn("PhoneNumber", "PatientDemographic_PatientDemographicID");
            // Dropping the table discards the demographic rows; their values survive only in the
            // Patient columns filled above.
            DropTable("PatientDemographic");

            // Delete rows in document & document type
            Sql("DELETE FROM `document` WHERE `documenttype_documenttypeid` = 3 and `documentid` > 0;");
            // Documents go first because document rows reference their type; deleting the type
            // first could be refused by that reference.
            Sql("DELETE FROM `documenttype` WHERE `name` = 'Demographics' and `DocumentTypeID` > 0;");
        }
        
        /// <summary>
        /// Reverses the schema only: demographic values, links and deleted documents are not
        /// rebuilt, so PatientDemographic comes back empty.
        /// </summary>
        public override void Down()
        {
            // Besides the demographic fields, the recreated table has Deleted, Version, Created
            // and Modified columns and a nullable link to Document, as in the schema this
            // migration replaced.
            CreateTable(
                "PatientDemographic",
                c => new
                    {
                        PatientDemographicID = c.Int(nullable: false, identity: true),
                        Weight = c.Int(nullable: false),
                        PrimaryLanguage = c.String(unicode: false),
                        Race = c.String(unicode: false),
                        Religion = c.String(unicode: false),
                        MaritalStatus = c.String(unicode: false),
                        Deleted = c.Boolean(nullable: false),
                        Version = c.Int(nullable: false),
                        Created = c.DateTime(nullable: false),
                        Modified = c.DateTime(nullable: false),
                        Document_DocumentID = c.Int(),
                    })
                .PrimaryKey(t => t.PatientDemographicID);
            
            // Nullable like their counterparts in Up; every row comes back with no demographic
            // link.
            AddColumn("PhoneNumber", "PatientDemographic_PatientDemographicID", c => c.Int());
            AddColumn("Address", "PatientDemographic_PatientDemographicID", c => c.Int());
            // Index and key on the Patient link are removed before the column itself is dropped at
            // the end of this block.
            DropIndex("PhoneNumber", new[] { "Patient_PatientID" });
            DropIndex("Address", new[] { "Patient_PatientID" });
            DropForeignKey("PhoneNumber", "Patient_PatientID", "Patient");
            DropForeignKey("Address", "Patient_PatientID", "Patient");
            // Dropping these columns deletes the patient demographic values copied in by Up.
            DropColumn("Patient", "MaritalStatus");
            DropColumn("Patient", "Religion");
            DropColumn("Patient", "Race");
            DropColumn("Patient", "PrimaryLanguage");
            DropColumn("Patient", "Weight");
            DropColumn("PhoneNumber", "Patient_PatientID");
            DropColumn("Address", "Patient_PatientID");
            // Indexes and keys are restored on the recreated columns; they all hold nulls, so the
            // new keys accept every existing row.
            CreateIndex("PatientDemographic", "Document_DocumentID");
            CreateIndex("PhoneNumber", "PatientDemographic_PatientDemographicID");
            CreateIndex("Address", "PatientDemographic_PatientDemographicID");
            AddForeignKey("PatientDemographic", "Document_DocumentID", "Document", "DocumentID");
            AddForeignKey("PhoneNumber", "PatientDemographic_PatientDemographicID", "PatientDemographic", "PatientDemographicID");
            AddForeignKey("Address", "PatientDemographic_PatientDemographicID", "PatientDemographic", "PatientDemographicID");
        }
    }
}

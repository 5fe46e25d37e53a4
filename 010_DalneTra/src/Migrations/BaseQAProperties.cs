/*
 * Extends the database schema so that seventeen tables each gain the same four columns: a text
 * comment, an integer, and two date-time values. Entity Framework's migration runner calls Up when
 * moving the database forward past this migration and Down when rolling it back below it, so the
 * two methods must stay mirror images. The explicitly implemented IMigrationMetadata members give
 * the runner this migration's identity and the serialized model it leaves behind. Later
 * scaffolding and model-compatibility checks compare against that serialized model.
 */
namespace DalneTra.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    /// <summary>
    /// IMigrationMetadata is implemented explicitly, so Id, Source and Target are reachable only
    /// through the interface, which is how the migration runner reads them. They are not part of
    /// the class's public surface.
    /// </summary>
    public sealed class BaseQAProperties : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// ResourceManager looks up resources named after this type's full name in its own
        /// assembly. The accompanying resource file must therefore keep a name that matches this
        /// class and namespace. Renaming either one on its own breaks the Target lookup at run
        /// time.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(BaseQAProperties));
        
        /// <summary>
        /// The runner orders migrations by this Id and records it in the migration history table
        /// once the migration is applied. The leading digits make an ordinal sort match creation
        /// order. Changing the Id after a database has applied this migration makes the runner
        /// treat it as new and try to add the columns again.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "201904251534592_BaseQAProperties"; }
        }
        
        /// <summary>
        /// Null means no source model snapshot is stored with this migration; only the target model
        /// is kept.
        /// </summary>
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        /// <summary>
        /// Returns the model snapshot stored under the "Target" key of this class's resources. The
        /// string is opaque data describing the model after Up. Editing Up without regenerating
        /// this snapshot leaves the two out of step.
        /// </summary>
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        /// <summary>
        /// Adds the same four columns, in the same order, to each of the seventeen tables below.
        /// Each call is a separate schema operation. No data is copied or back-filled, and no
        /// indexes or foreign keys are created, so QAAuther is a plain integer with no enforced
        /// link to another table.
        /// </summary>
        public override void Up()
        {
            // unicode: false requests a non-Unicode string column. With no maxLength, the provider
            // picks its default length. nullable is left unspecified, so the column allows nulls
            // and existing rows start with no comment.
            AddColumn("dbo.registration", "QAComment", c => c.String(unicode: false));
            // The positional false is the nullable argument, so this column is NOT NULL. No
            // defaultValue is given, so the value that existing rows receive is left to the
            // provider's SQL generator.
            AddColumn("dbo.registration", "QAAuther", c => c.Int(false));
            // Both date columns are NOT NULL in the same way. Nothing here fills them with the
            // real creation or update time of existing rows, so any meaningful value must come
            // from application code or a later data step.
            AddColumn("dbo.registration", "CreatedDt", c => c.DateTime(false));
            AddColumn("dbo.registration", "UpdatedDt", c => c.DateTime(false));
            AddColumn("dbo.information", "QAComment", c => c.String(unicode: false));
            AddColumn("dbo.information", "QAAuther", c => c.Int(false));
            AddColumn("dbo.information", "CreatedDt", c => c.DateTime(false));
            AddColumn("dbo.information", "UpdatedDt", c => c.DateTime(false));
            AddColumn("dbo.socialhistory", "QAComment", c => c.String(unicode: false));
            AddColumn("dbo.socialhistory", "QAAuther", c => c.Int(false));
            AddColumn("dbo.socialhistory", "CreatedDt", c => c.DateTime(false));
            AddColumn("dbo.socialhistory", "UpdatedDt", c => c.DateTime(false));
            AddColumn("dbo.medicalhistory", "QAComment", c => c.String(unicode: false));
            AddColumn("dbo.medicalhistory", "QAAuther", c => c.Int(false));
            AddColumn("dbo.medicalhistory", "CreatedDt", c => c.DateTime(false));
            AddColumn("dbo.medicalhistory", "UpdatedDt", c => c.DateTime(false));
            AddColumn("dbo.developmentalhistory", "QAComment", c => c.String(unicode: false));
            AddColumn("dbo.developmentalhistory", "QAAuther", c => c.Int(false));
            AddColumn("dbo.developmentalhistory", "CreatedDt", c => c.DateTime(false));
            AddColumn("dbo.developmentalhistory", "UpdatedDt", c => c.DateTime(false));
            AddColumn("dbo.reviewofsystem", "QAComment", c => c.String(unicode: false));
            AddColumn("dbo.reviewofsystem", "QAAuther", c => c.Int(false));
            AddColumn("dbo.reviewofsystem", "CreatedDt", c => c.DateTime(false));
            AddColumn("dbo.reviewofsystem", "UpdatedDt", c => c.DateTime(false));
            AddColumn("dbo.femalegenitalexam", "QAComment", c => c.String(unicode: false));
            AddColumn("dbo.femalegenitalexam", "QAAuther", c => c.Int(false));
            AddColumn("dbo.femalegenitalexam", "CreatedDt", c => c.DateTime(false));
            AddColumn("dbo.femalegenitalexam", "UpdatedDt", c => c.DateTime(false));
            AddColumn("dbo.physicalexam", "QAComment", c => c.String(unicode: false));
            AddColumn("dbo.physicalexam", "QAAuther", c => c.Int(false));
            AddColumn("dbo.physicalexam", "CreatedDt", c => c.DateTime(false));
            AddColumn("dbo.physicalexam", "UpdatedDt", c => c.DateTime(false));
            AddColumn("dbo.anogenitalexam", "QAComment", c => c.String(unicode: false));
            AddColumn("dbo.anogenitalexam", "QAAuther", c => c.Int(false));
            AddColumn("dbo.anogenitalexam", "CreatedDt", c => c.DateTime(false));
            AddColumn("dbo.anogenitalexam", "UpdatedDt", c => c.DateTime(false));
            AddColumn("dbo.patientcareplan", "QAComment", c => c.String(unicode: false));
            AddColumn("dbo.patientcareplan", "QAAuther", c => c.Int(false));
            AddColumn("dbo.patientcareplan", "CreatedDt", c => c.DateTime(false));
            AddColumn("dbo.patientcareplan", "UpdatedDt", c => c.DateTime(false));
            AddColumn("dbo.childinterview", "QAComment", c => c.String(unicode: false));
            AddColumn("dbo.childinterview", "QAAuther", c => c.Int(false));
            AddColumn("dbo.childinterview", "CreatedDt", c => c.DateTime(false));
            AddColumn("dbo.childinterview", "UpdatedDt", c => c.DateTime(false));
            AddColumn("dbo.incidentinfo", "QAComment", c => c.String(unicode: false));
            AddColumn("dbo.incidentinfo", "QAAuther", c => c.Int(false));
            AddColumn("dbo.incidentinfo", "CreatedDt", c => c.DateTime(false));
            AddColumn("dbo.incidentinfo", "UpdatedDt", c => c.DateTime(false));
            AddColumn("dbo.anorectalexam", "QAComment", c => c.String(unicode: false));
            AddColumn("dbo.anorectalexam", "QAAuther", c => c.Int(false));
            AddColumn("dbo.anorectalexam", "CreatedDt", c => c.DateTime(false));
            AddColumn("dbo.anorectalexam", "UpdatedDt", c => c.DateTime(false));
            AddColumn("dbo.malegenitalexam", "QAComment", c => c.String(unicode: false));
            AddColumn("dbo.malegenitalexam", "QAAuther", c => c.Int(false));
            AddColumn("dbo.malegenitalexam", "CreatedDt", c => c.DateTime(false));
            AddColumn("dbo.malegenitalexam", "UpdatedDt", c => c.DateTime(false));
            AddColumn("dbo.genitalexamassessment", "QAComment", c => c.String(unicode: false));
            AddColumn("dbo.genitalexamassessment", "QAAuther", c => c.Int(false));
            AddColumn("dbo.genitalexamassessment", "CreatedDt", c => c.DateTime(false));
            AddColumn("dbo.genitalexamassessment", "UpdatedDt", c => c.DateTime(false));
            AddColumn("dbo.planofcarealternative", "QAComment", c => c.String(unicode: false));
            AddColumn("dbo.planofcarealternative", "QAAuther", c => c.Int(false));
            AddColumn("dbo.planofcarealternative", "CreatedDt", c => c.DateTime(false));
            AddColumn("dbo.planofcarealternative", "UpdatedDt", c => c.DateTime(false));
            // The last table follows the same four-column pattern. A table added to Up needs its
            // four matching DropColumn calls added at the top of Down, keeping the reverse order
            // intact.
            AddColumn("dbo.dischargeinfoalternative", "QAComment", c => c.String(unicode: false));
            AddColumn("dbo.dischargeinfoalternative", "QAAuther", c => c.Int(false));
            AddColumn("dbo.dischargeinfoalternative", "CreatedDt", c => c.DateTime(false));
            AddColumn("dbo.dischargeinfoalternative", "UpdatedDt", c => c.DateTime(false));
        }
        
        /// <summary>
        /// Removes exactly the sixty-eight columns Up created, that is, seventeen tables times four
        /// columns. It walks the tables, and each table's columns, in reverse order, so the steps
        /// undo Up from last to first. Dropping the columns discards every QA comment, QAAuther
        /// value and timestamp stored since Up ran.
        /// </summary>
        public override void Down()
        {
            // The last column Up added is the first one removed here, so a partially applied
            // rollback leaves a prefix of Up's changes in place rather than a scattered set.
            DropColumn("dbo.dischargeinfoalternative", "UpdatedDt");
            DropColumn("dbo.dischargeinfoalternative", "CreatedDt");
            DropColumn("dbo.dischargeinfoalternative", "QAAuther");
            DropColumn("dbo.dischargeinfoalternative", "QAComment");
            DropColumn("dbo.planofcarealternative", "UpdatedDt");
            DropColumn("dbo.planofcarealternative", "CreatedDt");
            DropColumn("dbo.planofcarealternative", "QAAuther");
            DropColumn("dbo.planofcarealternative", "QAComment");
            DropColumn("dbo.genitalexamassessment", "UpdatedDt");
            DropColumn("dbo.genitalexamassessment", "CreatedDt");
            DropColumn("dbo.genitalexamassessment", "QAAuther");
            DropColumn("dbo.genitalexamassessment", "QAComment");
            DropColumn("dbo.malegenitalexam", "UpdatedDt");
            DropColumn("dbo.malegenitalexam", "CreatedDt");
            DropColumn("dbo.malegenitalexam", "QAAuther");
            DropColumn("dbo.malegenitalexam", "QAComment");
            DropColumn("dbo.anorectalexam", "UpdatedDt");
            DropColumn("dbo.anorectalexam", "CreatedDt");
            DropColumn("dbo.anorectalexam", "QAAuther");
            DropColumn("dbo.anorectalexam", "QAComment");
            DropColumn("dbo.incidentinfo", "UpdatedDt");
            DropColumn("dbo.incidentinfo", "CreatedDt");
            DropColumn("dbo.incidentinfo", "QAAuther");
            DropColumn("dbo.incidentinfo", "QAComment");
            DropColumn("dbo.childinterview", "UpdatedDt");
            DropColumn("dbo.childinterview", "CreatedDt");
            DropColumn("dbo.childinterview", "QAAuther");
            DropColumn("dbo.childinterview", "QAComment");
            DropColumn("dbo.patientcareplan", "UpdatedDt");
            DropColumn("dbo.patientcareplan", "CreatedDt");
            DropColumn("dbo.patientcareplan", "QAAuther");
            DropColumn("dbo.patientcareplan", "QAComment");
            DropColumn("dbo.anogenitalexam", "UpdatedDt");
            DropColumn("dbo.anogenitalexam", "CreatedDt");
            DropColumn("dbo.anogenitalexam", "QAAuther");
            DropColumn("dbo.anogenitalexam", "QAComment");
            DropColumn("dbo.physicalexam", "UpdatedDt");
            DropColumn("dbo.physicalexam", "CreatedDt");
            DropColumn("dbo.physicalexam", "QAAuther");
            DropColumn("dbo.physicalexam", "QAComment");
            DropColumn("dbo.femalegenitalexam", "UpdatedDt");
            DropColumn("dbo.femalegenitalexam", "CreatedDt");
            DropColumn("dbo.femalegenitalexam", "QAAuther");
            DropColumn("dbo.femalegenitalexam", "QAComment");
            DropColumn("dbo.reviewofsystem", "UpdatedDt");
            DropColumn("dbo.reviewofsystem", "CreatedDt");
            DropColumn("dbo.reviewofsystem", "QAAuther");
            DropColumn("dbo.reviewofsystem", "QAComment");
            DropColumn("dbo.developmentalhistory", "UpdatedDt");
            DropColumn("dbo.developmentalhistory", "CreatedDt");
            DropColumn("dbo.developmentalhistory", "QAAuther");
            DropColumn("dbo.developmentalhistory", "QAComment");
            DropColumn("dbo.medicalhistory", "UpdatedDt");
            DropColumn("dbo.medicalhistory", "CreatedDt");
            DropColumn("dbo.medicalhistory", "QAAuther");
            DropColumn("dbo.medicalhistory", "QAComment");
            DropColumn("dbo.socialhistory", "UpdatedDt");
            DropColumn("dbo.socialhistory", "CreatedDt");
            DropColumn("dbo.socialhistory", "QAAuther");
            DropColumn("dbo.socialhistory", "QAComment");
            DropColumn("dbo.information", "UpdatedDt");
            DropColumn("dbo.information", "CreatedDt");
            DropColumn("dbo.information", "QAAuther");
            DropColumn("dbo.information", "QAComment");
            // The first table Up touched is the last one restored here, which leaves the
            // registration table as it was before this migration.
            DropColumn("dbo.registration", "UpdatedDt");
            DropColumn("dbo.registration", "CreatedDt");
            DropColumn("dbo.registration", "QAAuther");
            DropColumn("dbo.registration", "QAComment");
        }
    }
}

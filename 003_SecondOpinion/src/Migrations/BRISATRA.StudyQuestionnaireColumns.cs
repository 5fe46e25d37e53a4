/*
 * Extends three existing tables through Entity Framework's migration runner, which calls these
 * methods; nothing here is meant to be called directly. Up adds 54 non-nullable Boolean flag
 * columns to StudyTypes and four non-Unicode text columns to Researchers. It then adds six further
 * columns to Questionnaires, followed by the same 54 flags in the same order. Down removes all 118
 * columns, walking the Up list backwards table by table, so Up followed by Down restores the
 * earlier schema but discards whatever was stored in the new columns.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class BRISATRA : DbMigration
    {
        /// <summary>
        /// Up only queues AddColumn operations on the migration, and the runner later turns the
        /// whole queue into SQL for the target provider, so the order written here is the order the
        /// statements are produced. Each named table must already exist, because AddColumn alters a
        /// table rather than creating one.
        /// </summary>
        public override void Up()
        {
            // Each StudyTypes flag is declared nullable: false with no defaultValue argument, so
            // this call supplies no value for rows already in the table; what those rows hold once
            // the column appears is left to the provider's generated SQL. A flag added later needs
            // the same name added to the Questionnaires block below and a matching DropColumn in
            // Down.
            AddColumn("StudyTypes", "COR", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "CTA", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "MRI", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "OL", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "PET", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "SNMMI", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "US", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "RadOncology", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "Cath", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "Dental", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "Other", c => c.Boolean(nullable: false));
            // The flags from here to VQ keep one fixed order that the Questionnaires block repeats
            // name for name, so the two lists can be compared line by line; the 11 names before
            // this point plus the 43 from here make the 54 flags.
            AddColumn("StudyTypes", "AASM_B", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "AASM_P", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "AAOHNS", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "AAPMR", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "AATS", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "ACCF", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "ACOEP", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "ACOG", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "ACR", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "ACS", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "AGA", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "AGS", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "AHA", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "AMC", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "ASA", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "ASCO", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "ASGE", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "ASNC", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "ASTRO", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "GTC", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "ATF", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "CAP", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "CNS", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "ISH", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "NACR", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "NASCI", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "NASPE", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "NICE", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "RACR", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "RSNA", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "SAB", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "SAR", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "SCAI", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "SGIM", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "SIIM", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "SIR", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "SCR", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "SNIS", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "STR", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "SVMIC", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "SVS", c => c.Boolean(nullable: false));
            AddColumn("StudyTypes", "TCT", c => c.Boolean(nullable: false));
            // VQ is the last StudyTypes flag, and it is also the first name dropped in the
            // StudyTypes section of Down.
            AddColumn("StudyTypes", "VQ", c => c.Boolean(nullable: false));
            // The four Researchers columns are strings with unicode: false and no maxLength.
            // Unlike the Boolean flags they pass no nullable argument, so these columns allow null
            // and existing rows need no value.
            AddColumn("Researchers", "IRB_URL", c => c.String(unicode: false));
            AddColumn("Researchers", "Web_URL", c => c.String(unicode: false));
            AddColumn("Researchers", "Org_URL", c => c.String(unicode: false));
            AddColumn("Researchers", "Alt_URL", c => c.String(unicode: false));
            // These are the only six Questionnaires columns outside the shared 54 flags: four text
            // columns and two Booleans.
            AddColumn("Questionnaires", "IRBName", c => c.String(unicode: false));
            // ApprovalDate and ExpiryDate are created as non-Unicode text, not as a date type, so
            // the database applies no date check to them, and any sorting or comparison done in
            // SQL works on the characters as stored.
            AddColumn("Questionnaires", "ApprovalDate", c => c.String(unicode: false));
            AddColumn("Questionnaires", "ExpiryDate", c => c.String(unicode: false));
            AddColumn("Questionnaires", "SelectedPanel", c => c.String(unicode: false));
            // Disclaimer and PublicityExpected follow the same nullable: false Boolean pattern as
            // the flags but have no counterpart on StudyTypes.
            AddColumn("Questionnaires", "Disclaimer", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "PublicityExpected", c => c.Boolean(nullable: false));
            // From COR through VQ the list matches the StudyTypes block above in names and order,
            // giving Questionnaires its own copy of each flag. The two copies are separate
            // columns, so nothing in this schema keeps a questionnaire's values in step with a
            // study type's.
            AddColumn("Questionnaires", "COR", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "CTA", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "MRI", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "OL", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "PET", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "SNMMI", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "US", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "RadOncology", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "Cath", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "Dental", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "Other", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "AASM_B", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "AASM_P", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "AAOHNS", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "AAPMR", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "AATS", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "ACCF", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "ACOEP", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "ACOG", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "ACR", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "ACS", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "AGA", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "AGS", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "AHA", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "AMC", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "ASA", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "ASCO", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "ASGE", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "ASNC", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "ASTRO", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "GTC", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "ATF", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "CAP", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "CNS", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "ISH", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "NACR", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "NASCI", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "NASPE", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "NICE", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "RACR", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "RSNA", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "SAB", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "SAR", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "SCAI", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "SGIM", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "SIIM", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "SIR", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "SCR", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "SNIS", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "STR", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "SVMIC", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "SVS", c => c.Boolean(nullable: false));
            AddColumn("Questionnaires", "TCT", c => c.Boolean(nullable: false));
            // VQ closes the Questionnaires block, making 60 columns for this table and 118 in Up
            // overall; Down begins by dropping this one.
            AddColumn("Questionnaires", "VQ", c => c.Boolean(nullable: false));
        }
        
        /// <summary>
        /// Down issues exactly one DropColumn for every AddColumn in Up, in reverse: Questionnaires
        /// first, then Researchers, then StudyTypes, with each list walked from its last column
        /// back to its first. These columns do not depend on each other, so the reversal is not
        /// required, but it lets each drop be matched to its add by reading the two methods from
        /// opposite ends. Any data written to these columns since Up ran is lost when they are
        /// dropped.
        /// </summary>
        public override void Down()
        {
            // A column added to the end of the Questionnaires block in Up belongs at the top of
            // this list, keeping the mirror order intact.
            DropColumn("Questionnaires", "VQ");
            DropColumn("Questionnaires", "TCT");
            DropColumn("Questionnaires", "SVS");
            DropColumn("Questionnaires", "SVMIC");
            DropColumn("Questionnaires", "STR");
            DropColumn("Questionnaires", "SNIS");
            DropColumn("Questionnaires", "SCR");
            DropColumn("Questionnaires", "SIR");
            DropColumn("Questionnaires", "SIIM");
            DropColumn("Questionnaires", "SGIM");
            DropColumn("Questionnaires", "SCAI");
            DropColumn("Questionnaires", "SAR");
            DropColumn("Questionnaires", "SAB");
            DropColumn("Questionnaires", "RSNA");
            DropColumn("Questionnaires", "RACR");
            DropColumn("Questionnaires", "NICE");
            DropColumn("Questionnaires", "NASPE");
            DropColumn("Questionnaires", "NASCI");
            DropColumn("Questionnaires", "NACR");
            DropColumn("Questionnaires", "ISH");
            DropColumn("Questionnaires", "CNS");
            DropColumn("Questionnaires", "CAP");
            DropColumn("Questionnaires", "ATF");
            DropColumn("Questionnaires", "GTC");
            DropColumn("Questionnaires", "ASTRO");
            DropColumn("Questionnaires", "ASNC");
            DropColumn("Questionnaires", "ASGE");
            DropColumn("Questionnaires", "ASCO");
            DropColumn("Questionnaires", "ASA");
            DropColumn("Questionnaires", "AMC");
            DropColumn("Questionnaires", "AHA");
            DropColumn("Questionnaires", "AGS");
            DropColumn("Questionnaires", "AGA");
            DropColumn("Questionnaires", "ACS");
            DropColumn("Questionnaires", "ACR");
            DropColumn("Questionnaires", "ACOG");
            DropColumn("Questionnaires", "ACOEP");
            DropColumn("Questionnaires", "ACCF");
            DropColumn("Questionnaires", "AATS");
            DropColumn("Questionnaires", "AAPMR");
            DropColumn("Questionnaires", "AAOHNS");
            DropColumn("Questionnaires", "AASM_P");
            DropColumn("Questionnaires", "AASM_B");
            DropColumn("Questionnaires", "Other");
            DropColumn("Questionnaires", "Dental");
            DropColumn("Questionnaires", "Cath");
            DropColumn("Questionnaires", "RadOncology");
            DropColumn("Questionnaires", "US");
            DropColumn("Questionnaires", "SNMMI");
            DropColumn("Questionnaires", "PET");
            DropColumn("Questionnaires", "OL");
            DropColumn("Questionnaires", "MRI");
            DropColumn("Questionnaires", "CTA");
            DropColumn("Questionnaires", "COR");
            // Once the 54 Questionnaires flags are gone, the six non-flag columns are removed in
            // the reverse of the order Up added them, ending with IRBName.
            DropColumn("Questionnaires", "PublicityExpected");
            DropColumn("Questionnaires", "Disclaimer");
            DropColumn("Questionnaires", "SelectedPanel");
            DropColumn("Questionnaires", "ExpiryDate");
            DropColumn("Questionnaires", "ApprovalDate");
            DropColumn("Questionnaires", "IRBName");
            // Researchers is handled between the two flag tables because it sat between them in
            // Up, and its four URL columns are dropped from Alt_URL back to IRB_URL.
            DropColumn("Researchers", "Alt_URL");
            DropColumn("Researchers", "Org_URL");
            DropColumn("Researchers", "Web_URL");
            DropColumn("Researchers", "IRB_URL");
            // StudyTypes is dropped last, mirroring that it was altered first; its 54 drops run
            // from VQ back to COR, the same sequence used for Questionnaires above.
            DropColumn("StudyTypes", "VQ");
            DropColumn("StudyTypes", "TCT");
            DropColumn("StudyTypes", "SVS");
            DropColumn("StudyTypes", "SVMIC");
            DropColumn("StudyTypes", "STR");
            DropColumn("StudyTypes", "SNIS");
            DropColumn("StudyTypes", "SCR");
            DropColumn("StudyTypes", "SIR");
            DropColumn("StudyTypes", "SIIM");
            DropColumn("StudyTypes", "SGIM");
            DropColumn("StudyTypes", "SCAI");
            DropColumn("StudyTypes", "SAR");
            DropColumn("StudyTypes", "SAB");
            DropColumn("StudyTypes", "RSNA");
            DropColumn("StudyTypes", "RACR");
            DropColumn("StudyTypes", "NICE");
            DropColumn("StudyTypes", "NASPE");
            DropColumn("StudyTypes", "NASCI");
            DropColumn("StudyTypes", "NACR");
            DropColumn("StudyTypes", "ISH");
            DropColumn("StudyTypes", "CNS");
            DropColumn("StudyTypes", "CAP");
            DropColumn("StudyTypes", "ATF");
            DropColumn("StudyTypes", "GTC");
            DropColumn("StudyTypes", "ASTRO");
            DropColumn("StudyTypes", "ASNC");
            DropColumn("StudyTypes", "ASGE");
            DropColumn("StudyTypes", "ASCO");
            DropColumn("StudyTypes", "ASA");
            DropColumn("StudyTypes", "AMC");
            DropColumn("StudyTypes", "AHA");
            DropColumn("StudyTypes", "AGS");
            DropColumn("StudyTypes", "AGA");
            DropColumn("StudyTypes", "ACS");
            DropColumn("StudyTypes", "ACR");
            DropColumn("StudyTypes", "ACOG");
            DropColumn("StudyTypes", "ACOEP");
            DropColumn("StudyTypes", "ACCF");
            DropColumn("StudyTypes", "AATS");
            DropColumn("StudyTypes", "AAPMR");
            DropColumn("StudyTypes", "AAOHNS");
            DropColumn("StudyTypes", "AASM_P");
            DropColumn("StudyTypes", "AASM_B");
            DropColumn("StudyTypes", "Other");
            DropColumn("StudyTypes", "Dental");
            DropColumn("StudyTypes", "Cath");
            DropColumn("StudyTypes", "RadOncology");
            DropColumn("StudyTypes", "US");
            DropColumn("StudyTypes", "SNMMI");
            DropColumn("StudyTypes", "PET");
            DropColumn("StudyTypes", "OL");
            DropColumn("StudyTypes", "MRI");
            DropColumn("StudyTypes", "CTA");
            DropColumn("StudyTypes", "COR");
        }
    }
}

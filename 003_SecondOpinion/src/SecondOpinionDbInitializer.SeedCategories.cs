/*
 * Fills the Categories table with option lists. A row's Name says which list it belongs to, Value
 * is the text shown, Result is the code for that option (a number as text, a field-style code or a
 * host name, depending on the list), and MetaData is set only on medication rows, where it names
 * the series. Each row is only added to the context, and all of them are written by the one
 * SaveChanges after the last Add, so an error there stores none of them. The parent medication
 * rows are then read back by exact Name and Value and given their dosage and purpose rows as
 * children. This method does not save after that, so those links reach the database only if the
 * caller saves the context again.
 */
using System.Linq;
using System.Web;
using System.Data.Entity;

namespace SecondOpinion
{
    public partial class SecondOpinionDbInitializer : CreateDatabaseIfNotExists<SecondOpinionDbContext>
    {
        /// <summary>
        /// Seeds every lookup list into Categories, saves, and then attaches the sample dosage and
        /// purpose rows to their medications. The initializer seeds only a newly created database,
        /// so this runs against an empty Categories table. Duplicate Values
        /// across lists, such as "Other" or clock times, are expected because rows are told apart
        /// by Name.
        /// </summary>
        private void SeedCategory(SecondOpinionDbContext context)
        {
            #region Regular1
	        // Parent of a small three-level sample. Its children are found later by Names built
	        // from this Value ("Medication-" + Value + "-Dosage" or "-Purpose"), so changing the
	        // Value here without renaming the children and the lookups at the end breaks the
	        // links. Result and MetaData stay null for every row of this sample.
	        var category32 = new Category
	        {
		        CategoryID = 32,
		        Name = "Medication",
		        Value = "Tylenol",
		        Result = null,
		        MetaData = null
	        };
	        // Add only marks the object as Added; nothing is sent to the database and no key is
	        // read back until SaveChanges after the last row.
	        context.Categories.Add(category32);

	
	        // First dosage child of category32. The dosage loop after the save selects children by
	        // this exact Name, so a typo here leaves the row unlinked without any error.
	        var category33 = new Category
	        {
		        CategoryID = 33,
		        Name = "Medication-Tylenol-Dosage",
		        Value = "800mg",
		        Result = null,
		        MetaData = null
	        };
	        // The loops after the save read children back without an OrderBy, so the order in
	        // which they are attached is whatever the database returns, not the order of these Add
	        // calls.
	        context.Categories.Add(category33);

	
	        // Purpose child of category32. The purpose loop selects it by this Name and would link
	        // any number of rows that share it.
	        var category34 = new Category
	        {
		        CategoryID = 34,
		        Name = "Medication-Tylenol-Purpose",
		        Value = "headaches",
		        Result = null,
		        MetaData = null
	        };
	        context.Categories.Add(category34);

	
	        // Second row with the same dosage Name as category33, so the dosage loop gives
	        // category32 two dosage children. CategoryID jumps from 34 to 38; nothing in this
	        // method reads the ids, since the linking queries use Name and Value.
	        var category38 = new Category
	        {
		        CategoryID = 38,
		        Name = "Medication-Tylenol-Dosage",
		        Value = "500mg",
		        Result = null,
		        MetaData = null
	        };
	        context.Categories.Add(category38);

	
	        // Second parent, built on the same Name pattern; category40 and category41 become its
	        // children.
	        var category39 = new Category
	        {
		        CategoryID = 39,
		        Name = "Medication",
		        Value = "Advil",
		        Result = null,
		        MetaData = null
	        };
	        context.Categories.Add(category39);

	
	        // Only dosage child of category39; it is reached through its Name, never through its
	        // Value.
	        var category40 = new Category
	        {
		        CategoryID = 40,
		        Name = "Medication-Advil-Dosage",
		        Value = "600mg",
		        Result = null,
		        MetaData = null
	        };
	        context.Categories.Add(category40);

	
	        // Purpose child of category39, linked by the fourth loop after the save.
	        var category41 = new Category
	        {
		        CategoryID = 41,
		        Name = "Medication-Advil-Purpose",
		        Value = "joint pain",
		        Result = null,
		        MetaData = null
	        };
	        context.Categories.Add(category41);

	
	        // Third parent. The lookup at the end compares Value with the same spelling, so the
	        // two must change together, or FirstOrDefault returns null and the next Add throws.
	        var category42 = new Category
	        {
		        CategoryID = 42,
		        Name = "Medication",
		        Value = "Ibuprofin",
		        Result = null,
		        MetaData = null
	        };
	        context.Categories.Add(category42);

	
	        // Has the same Value as category33 under a different Name. Because every loop filters
	        // by the full Name, each row stays under its own parent.
	        var category43 = new Category
	        {
		        CategoryID = 43,
		        Name = "Medication-Ibuprofin-Dosage",
		        Value = "800mg",
		        Result = null,
		        MetaData = null
	        };
	        context.Categories.Add(category43);

	
	        // Last child of the sample. From category45 on, every list is flat and no row gets
	        // children.
	        var category44 = new Category
	        {
		        CategoryID = 44,
		        Name = "Medication-Ibuprofin-Purpose",
		        Value = "muscle pain",
		        Result = null,
		        MetaData = null
	        };
	        context.Categories.Add(category44);

	
	        // Start of a two-row examiner list. Result carries the option code as text, "1" here
	        // and "2" in category46, so any caller that wants a number must parse it.
	        var category45 = new Category
	        {
		        CategoryID = 45,
		        Name = "DALMETECExaminer",
		        Value = "Alex Carter",
		        Result = "1",
		        MetaData = null
	        };
	        context.Categories.Add(category45);

	
	        // Second and last examiner row; CategoryID then jumps from 46 to 54.
	        var category46 = new Category
	        {
		        CategoryID = 46,
		        Name = "DALMETECExaminer",
		        Value = "Jordan Reyes",
		        Result = "2",
		        MetaData = null
	        };
	        context.Categories.Add(category46);

	
	        // Five-row range list with Results "1" to "5". category59 to category63 repeat exactly
	        // the same Value and Result pairs under Name "UCLACD4", so a lookup by Value alone,
	        // such as "<200", finds two rows (54 and 59) unless it also filters by Name.
	        var category54 = new Category
	        {
		        CategoryID = 54,
		        Name = "DALMETECRecentCD4",
		        Value = "<200",
		        Result = "1",
		        MetaData = null
	        };
	        context.Categories.Add(category54);

	
	        // The range is only text; nothing here parses "200-299" into numeric bounds.
	        var category55 = new Category
	        {
		        CategoryID = 55,
		        Name = "DALMETECRecentCD4",
		        Value = "200-299",
		        Result = "2",
		        MetaData = null
	        };
	        context.Categories.Add(category55);

	
	        // Order these rows by Result, not by Value: sorted as text, the Values come out
	        // "200-299", "300-399", "400-499", "<200", ">500", because digits sort before "<" and
	        // ">".
	        var category56 = new Category
	        {
		        CategoryID = 56,
		        Name = "DALMETECRecentCD4",
		        Value = "300-399",
		        Result = "3",
		        MetaData = null
	        };
	        context.Categories.Add(category56);

	
	        // Single-digit Results sort the same as text and as numbers, which holds only while a
	        // list keeps fewer than ten options.
	        var category57 = new Category
	        {
		        CategoryID = 57,
		        Name = "DALMETECRecentCD4",
		        Value = "400-499",
		        Result = "4",
		        MetaData = null
	        };
	        context.Categories.Add(category57);

	
	        // Top range, with Result "5" and no upper bound in its text; this closes the first
	        // range list.
	        var category58 = new Category
	        {
		        CategoryID = 58,
		        Name = "DALMETECRecentCD4",
		        Value = ">500",
		        Result = "5",
		        MetaData = null
	        };
	        context.Categories.Add(category58);

	
	        // Copy of the range list under its own Name. Keeping the two lists apart means an edit
	        // to one leaves the other unchanged.
	        var category59 = new Category
	        {
		        CategoryID = 59,
		        Name = "UCLACD4",
		        Value = "<200",
		        Result = "1",
		        MetaData = null
	        };
	        context.Categories.Add(category59);

	
	        // Result "2" here equals category55's; the two rows differ only in Name.
	        var category60 = new Category
	        {
		        CategoryID = 60,
		        Name = "UCLACD4",
		        Value = "200-299",
		        Result = "2",
		        MetaData = null
	        };
	        context.Categories.Add(category60);

	
	        var category61 = new Category
	        {
		        CategoryID = 61,
		        Name = "UCLACD4",
		        Value = "300-399",
		        Result = "3",
		        MetaData = null
	        };
	        context.Categories.Add(category61);

	
	        var category62 = new Category
	        {
		        CategoryID = 62,
		        Name = "UCLACD4",
		        Value = "400-499",
		        Result = "4",
		        MetaData = null
	        };
	        context.Categories.Add(category62);

	
	        // Last row of the second range list; the smoker list starts right after with
	        // CategoryID 64.
	        var category63 = new Category
	        {
		        CategoryID = 63,
		        Name = "UCLACD4",
		        Value = ">500",
		        Result = "5",
		        MetaData = null
	        };
	        context.Categories.Add(category63);

	
	        // Two-row yes/no list whose codes start at "0", while the other numeric lists in this
	        // method start at "1" or higher.
	        var category64 = new Category
	        {
		        CategoryID = 64,
		        Name = "DALMETECSmoker",
		        Value = "No",
		        Result = "0",
		        MetaData = null
	        };
	        context.Categories.Add(category64);

	
	        // "1" means yes here; a null or empty code matches neither row of this list.
	        var category65 = new Category
	        {
		        CategoryID = 65,
		        Name = "DALMETECSmoker",
		        Value = "Yes",
		        Result = "1",
		        MetaData = null
	        };
	        context.Categories.Add(category65);

	
	        // History list of seven rows, Results pmhx___1 to pmhx___7. Each Result equals the
	        // name of an Exams column without its "_Ref" suffix, for example pmhx___1 and
	        // pmhx___1_Ref.
	        var category66 = new Category
	        {
		        CategoryID = 66,
		        Name = "UCLAPMHx",
		        Value = "HTN",
		        Result = "pmhx___1",
		        MetaData = null
	        };
	        context.Categories.Add(category66);

	
	        var category67 = new Category
	        {
		        CategoryID = 67,
		        Name = "UCLAPMHx",
		        Value = "Hyperlipidemia",
		        Result = "pmhx___2",
		        MetaData = null
	        };
	        context.Categories.Add(category67);

	
	        // A slash inside a Value, as in "I/II", is part of the option text and is not split
	        // on.
	        var category68 = new Category
	        {
		        CategoryID = 68,
		        Name = "UCLAPMHx",
		        Value = "Diabetes I/II",
		        Result = "pmhx___3",
		        MetaData = null
	        };
	        context.Categories.Add(category68);

	
	        var category69 = new Category
	        {
		        CategoryID = 69,
		        Name = "UCLAPMHx",
		        Value = "Hypothyroidism",
		        Result = "pmhx___4",
		        MetaData = null
	        };
	        context.Categories.Add(category69);

	
	        var category70 = new Category
	        {
		        CategoryID = 70,
		        Name = "UCLAPMHx",
		        Value = "Lipodystrophy",
		        Result = "pmhx___5",
		        MetaData = null
	        };
	        context.Categories.Add(category70);

	
	        // "Other" recurs as a Value in several lists. Here it is pmhx___6, and Exams also has
	        // a separate OtherPMHx column.
	        var category71 = new Category
	        {
		        CategoryID = 71,
		        Name = "UCLAPMHx",
		        Value = "Other",
		        Result = "pmhx___6",
		        MetaData = null
	        };
	        context.Categories.Add(category71);

	
	        // Last history code, pmhx___7, matching pmhx___7_Ref, the highest-numbered history
	        // column in Exams.
	        var category72 = new Category
	        {
		        CategoryID = 72,
		        Name = "UCLAPMHx",
		        Value = "None",
		        Result = "pmhx___7",
		        MetaData = null
	        };
	        context.Categories.Add(category72);

	
	        // Allergy list of seven rows, allerg___1 to allerg___7, numbered the same way as the
	        // Exams columns allerg___1_Ref to allerg___7_Ref.
	        var category73 = new Category
	        {
		        CategoryID = 73,
		        Name = "DALMETECAllergies",
		        Value = "PCN",
		        Result = "allerg___1",
		        MetaData = null
	        };
	        context.Categories.Add(category73);

	
	        var category74 = new Category
	        {
		        CategoryID = 74,
		        Name = "DALMETECAllergies",
		        Value = "Iodine",
		        Result = "allerg___2",
		        MetaData = null
	        };
	        context.Categories.Add(category74);

	
	        var category75 = new Category
	        {
		        CategoryID = 75,
		        Name = "DALMETECAllergies",
		        Value = "Xylocaine",
		        Result = "allerg___3",
		        MetaData = null
	        };
	        context.Categories.Add(category75);

	
	        var category76 = new Category
	        {
		        CategoryID = 76,
		        Name = "DALMETECAllergies",
		        Value = "HayFever",
		        Result = "allerg___4",
		        MetaData = null
	        };
	        context.Categories.Add(category76);

	
	        var category77 = new Category
	        {
		        CategoryID = 77,
		        Name = "DALMETECAllergies",
		        Value = "Bactrin",
		        Result = "allerg___5",
		        MetaData = null
	        };
	        context.Categories.Add(category77);

	
	        // "Other" is allerg___6 rather than the last code; Exams also keeps a separate
	        // OtherAllergy column.
	        var category78 = new Category
	        {
		        CategoryID = 78,
		        Name = "DALMETECAllergies",
		        Value = "Other",
		        Result = "allerg___6",
		        MetaData = null
	        };
	        context.Categories.Add(category78);

	
	        // Last allergy row, allerg___7; CategoryID jumps from 79 to 493 before the medication
	        // series.
	        var category79 = new Category
	        {
		        CategoryID = 79,
		        Name = "DALMETECAllergies",
		        Value = "No known drug allergies",
		        Result = "allerg___7",
		        MetaData = null
	        };
	        context.Categories.Add(category79);

	
	        // Medication rows carry their group heading in MetaData, so one Name, "DALMETECMeds",
	        // holds every series. The number prefixed to each Value is part of the display text
	        // only and is not parsed anywhere in this file.
	        var category493 = new Category
	        {
		        CategoryID = 493,
		        Name = "DALMETECMeds",
		        Value = "4007 Aceon/ Perindopril",
		        Result = "med4000___1",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        // First of 108 rows in the 4000 series, category493 to category600; together they use
	        // each Result from med4000___1 to med4000___108 exactly once.
	        context.Categories.Add(category493);

	
	        // Result numbers follow CategoryID, while the number at the start of Value follows its
	        // own order (4012 after 4007); neither numbering is derived from the other.
	        var category494 = new Category
	        {
		        CategoryID = 494,
		        Name = "DALMETECMeds",
		        Value = "4012 Aldactone/ Spironolactone",
		        Result = "med4000___2",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category494);

	
	        // Every row of a series repeats its MetaData text exactly, so a query that groups by
	        // MetaData must use the same string, character for character.
	        var category495 = new Category
	        {
		        CategoryID = 495,
		        Name = "DALMETECMeds",
		        Value = "4009 Altace/ Ramipril",
		        Result = "med4000___3",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category495);

	
	        // Combination products join names with "+", and alternative names are separated by "/
	        // "; neither separator is split on anywhere in this method.
	        var category496 = new Category
	        {
		        CategoryID = 496,
		        Name = "DALMETECMeds",
		        Value = "4086 Amiloride+HCTZ/ Moduretic",
		        Result = "med4000___4",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category496);

	
	        var category497 = new Category
	        {
		        CategoryID = 497,
		        Name = "DALMETECMeds",
		        Value = "4082 Amlodipine+Benazepril/ Lotrel",
		        Result = "med4000___5",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category497);

	
	        var category498 = new Category
	        {
		        CategoryID = 498,
		        Name = "DALMETECMeds",
		        Value = "4108 Amlodipine+Olmesartain",
		        Result = "med4000___6",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category498);

	
	        var category499 = new Category
	        {
		        CategoryID = 499,
		        Name = "DALMETECMeds",
		        Value = "4110 Amlodipine+Valsartan",
		        Result = "med4000___7",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category499);

	
	        // 4013 follows 4110 from category499, so rows are not ordered by the number in Value.
	        var category500 = new Category
	        {
		        CategoryID = 500,
		        Name = "DALMETECMeds",
		        Value = "4013 Atacand/ Candesartan",
		        Result = "med4000___8",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category500);

	
	        var category501 = new Category
	        {
		        CategoryID = 501,
		        Name = "DALMETECMeds",
		        Value = "4092 Atenolol+Chlorthalidone/ Tenoretic",
		        Result = "med4000___9",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category501);

	
	        // First two-digit Result, med4000___10. Sorted as text it would come before
	        // med4000___2, so ordering by code needs the numeric suffix parsed.
	        var category502 = new Category
	        {
		        CategoryID = 502,
		        Name = "DALMETECMeds",
		        Value = "4015 Avapro/ Irbesartan",
		        Result = "med4000___10",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category502);

	
	        var category503 = new Category
	        {
		        CategoryID = 503,
		        Name = "DALMETECMeds",
		        Value = "4081 Benazepril+HCTZ/ Lotensin HCT",
		        Result = "med4000___11",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category503);

	
	        var category504 = new Category
	        {
		        CategoryID = 504,
		        Name = "DALMETECMeds",
		        Value = "4017 Benicar/ Olmesartan",
		        Result = "med4000___12",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category504);

	
	        var category505 = new Category
	        {
		        CategoryID = 505,
		        Name = "DALMETECMeds",
		        Value = "4026 Betapace/ Sotacor/ Sotalol",
		        Result = "med4000___13",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category505);

	
	        var category506 = new Category
	        {
		        CategoryID = 506,
		        Name = "DALMETECMeds",
		        Value = "4098 Bisoprolol+HCTZ/ Ziac",
		        Result = "med4000___14",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category506);

	
	        var category507 = new Category
	        {
		        CategoryID = 507,
		        Name = "DALMETECMeds",
		        Value = "4039 Blocadren/ Timolol",
		        Result = "med4000___15",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category507);

	
	        var category508 = new Category
	        {
		        CategoryID = 508,
		        Name = "DALMETECMeds",
		        Value = "4033 Brevibloc/ Esmolol",
		        Result = "med4000___16",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category508);

	
	        var category509 = new Category
	        {
		        CategoryID = 509,
		        Name = "DALMETECMeds",
		        Value = "4050 Bumex/ Bumetanide",
		        Result = "med4000___17",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category509);

	
	        var category510 = new Category
	        {
		        CategoryID = 510,
		        Name = "DALMETECMeds",
		        Value = "4067 Candesartan+HCTZ/ Atacand HCT",
		        Result = "med4000___18",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category510);

	
	        var category511 = new Category
	        {
		        CategoryID = 511,
		        Name = "DALMETECMeds",
		        Value = "4002 Capoten/ Captopril",
		        Result = "med4000___19",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category511);

	
	        var category512 = new Category
	        {
		        CategoryID = 512,
		        Name = "DALMETECMeds",
		        Value = "4070 Captopril+HCTZ/ Capozide",
		        Result = "med4000___20",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category512);

	
	        // At about 75 characters, this is the longest Value in the series, well within the
	        // 200-character Value column of the initial schema.
	        var category513 = new Category
	        {
		        CategoryID = 513,
		        Name = "DALMETECMeds",
		        Value = "4047 Cardizem/ Cartia/ Dilacor/ Dilitia/ Tiazaz/ Taztia/ Diltiazem/ Cardizem",
		        Result = "med4000___21",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category513);

	
	        var category514 = new Category
	        {
		        CategoryID = 514,
		        Name = "DALMETECMeds",
		        Value = "4021 Cardua/ Doxazosin",
		        Result = "med4000___22",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category514);

	
	        var category515 = new Category
	        {
		        CategoryID = 515,
		        Name = "DALMETECMeds",
		        Value = "4031 Cartrol/ Carteolol",
		        Result = "med4000___23",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category515);

	
	        var category516 = new Category
	        {
		        CategoryID = 516,
		        Name = "DALMETECMeds",
		        Value = "4020 Catapres/ Clonidine",
		        Result = "med4000___24",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category516);

	
	        var category517 = new Category
	        {
		        CategoryID = 517,
		        Name = "DALMETECMeds",
		        Value = "4056 Chlorthalidone/ Thalitone/ Hygroton",
		        Result = "med4000___25",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category517);

	
	        var category518 = new Category
	        {
		        CategoryID = 518,
		        Name = "DALMETECMeds",
		        Value = "4071 Clonidine+Chlorthalidone/ Combipres",
		        Result = "med4000___26",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category518);

	
	        var category519 = new Category
	        {
		        CategoryID = 519,
		        Name = "DALMETECMeds",
		        Value = "4032 Coreg/ Carvedilol",
		        Result = "med4000___27",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category519);

	
	        var category520 = new Category
	        {
		        CategoryID = 520,
		        Name = "DALMETECMeds",
		        Value = "4036 Corgard/ Nadolol",
		        Result = "med4000___28",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category520);

	
	        var category521 = new Category
	        {
		        CategoryID = 521,
		        Name = "DALMETECMeds",
		        Value = "4016 Cozaar/ Iosartan",
		        Result = "med4000___29",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category521);

	
	        var category522 = new Category
	        {
		        CategoryID = 522,
		        Name = "DALMETECMeds",
		        Value = "4053 Demadex/ Torsemide",
		        Result = "med4000___30",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category522);

	
	        // A third name is joined with "+" as well; nothing limits how many names one Value
	        // lists.
	        var category523 = new Category
	        {
		        CategoryID = 523,
		        Name = "DALMETECMeds",
		        Value = "4076 Deserpidine+Methyclothiazide+enduronyl",
		        Result = "med4000___31",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category523);

	
	        var category524 = new Category
	        {
		        CategoryID = 524,
		        Name = "DALMETECMeds",
		        Value = "4049 Diamox/ Acetazolamide",
		        Result = "med4000___32",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category524);

	
	        var category525 = new Category
	        {
		        CategoryID = 525,
		        Name = "DALMETECMeds",
		        Value = "4019 Diovan/ Valsartan",
		        Result = "med4000___33",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category525);

	
	        var category526 = new Category
	        {
		        CategoryID = 526,
		        Name = "DALMETECMeds",
		        Value = "4055 Diuril/ Chlorothiazide",
		        Result = "med4000___34",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category526);

	
	        var category527 = new Category
	        {
		        CategoryID = 527,
		        Name = "DALMETECMeds",
		        Value = "4043 DynaCirc/ Isradipine",
		        Result = "med4000___35",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category527);

	
	        var category528 = new Category
	        {
		        CategoryID = 528,
		        Name = "DALMETECMeds",
		        Value = "4051 Edecrin/ Ethacrynic acid",
		        Result = "med4000___36",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category528);

	
	        var category529 = new Category
	        {
		        CategoryID = 529,
		        Name = "DALMETECMeds",
		        Value = "4079 Enalapril+Felodipine/ Lexxel",
		        Result = "med4000___37",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category529);

	
	        var category530 = new Category
	        {
		        CategoryID = 530,
		        Name = "DALMETECMeds",
		        Value = "4096 Enalapril+HCTZ/ Vaseretic",
		        Result = "med4000___38",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category530);

	
	        var category531 = new Category
	        {
		        CategoryID = 531,
		        Name = "DALMETECMeds",
		        Value = "4003 Enalaprilat/ Vasotec/ Enalapril",
		        Result = "med4000___39",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category531);

	
	        var category532 = new Category
	        {
		        CategoryID = 532,
		        Name = "DALMETECMeds",
		        Value = "4093 Eprosartan+HCTZ/ Teveten HCT",
		        Result = "med4000___40",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category532);

	
	        var category533 = new Category
	        {
		        CategoryID = 533,
		        Name = "DALMETECMeds",
		        Value = "4087 Fosinopril+HCTZ/ Monopril HCT",
		        Result = "med4000___41",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category533);

	
	        // Values with a single name and no separator follow the same number-then-name layout.
	        var category534 = new Category
	        {
		        CategoryID = 534,
		        Name = "DALMETECMeds",
		        Value = "4052 Furosemide",
		        Result = "med4000___42",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category534);

	
	        // Five alternative names in one Value still make a single option with a single Result.
	        var category535 = new Category
	        {
		        CategoryID = 535,
		        Name = "DALMETECMeds",
		        Value = "4057 HCTZ/ Oretic/ HydroDiuril/ Microzide/ Hydrochlorothiazide",
		        Result = "med4000___43",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category535);

	
	        var category536 = new Category
	        {
		        CategoryID = 536,
		        Name = "DALMETECMeds",
		        Value = "4107 Hydralazine",
		        Result = "med4000___44",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category536);

	
	        var category537 = new Category
	        {
		        CategoryID = 537,
		        Name = "DALMETECMeds",
		        Value = "4066 Hydralazine+HCTZ/ Apresazide",
		        Result = "med4000___45",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category537);

	
	        // Punctuation inside a name, such as the hyphen and underscore here, is stored as
	        // written.
	        var category538 = new Category
	        {
		        CategoryID = 538,
		        Name = "DALMETECMeds",
		        Value = "4090 Hydralazine+HCTZ+Reserpine/ Ser-Ap_Es",
		        Result = "med4000___46",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category538);

	
	        var category539 = new Category
	        {
		        CategoryID = 539,
		        Name = "DALMETECMeds",
		        Value = "4024 Hytrin/ Terazosin",
		        Result = "med4000___47",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category539);

	
	        var category540 = new Category
	        {
		        CategoryID = 540,
		        Name = "DALMETECMeds",
		        Value = "4038 Inderal/ InnoPran/ Propranolol",
		        Result = "med4000___48",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category540);

	
	        var category541 = new Category
	        {
		        CategoryID = 541,
		        Name = "DALMETECMeds",
		        Value = "4011 Inspra/ Eplerenone",
		        Result = "med4000___49",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category541);

	
	        var category542 = new Category
	        {
		        CategoryID = 542,
		        Name = "DALMETECMeds",
		        Value = "4068 Irbesartan+HCTZ/ Avalide",
		        Result = "med4000___50",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category542);

	
	        var category543 = new Category
	        {
		        CategoryID = 543,
		        Name = "DALMETECMeds",
		        Value = "4060 Isoril/ Sorbitrate/ Dilatrate/ Isosoribide dinitrate",
		        Result = "med4000___51",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category543);

	
	        var category544 = new Category
	        {
		        CategoryID = 544,
		        Name = "DALMETECMeds",
		        Value = "4029 Kerlone/ Betaxolol",
		        Result = "med4000___52",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category544);

	
	        var category545 = new Category
	        {
		        CategoryID = 545,
		        Name = "DALMETECMeds",
		        Value = "4037 Levatol/ Penbutolol",
		        Result = "med4000___53",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category545);

	
	        var category546 = new Category
	        {
		        CategoryID = 546,
		        Name = "DALMETECMeds",
		        Value = "4088 Lisinopril+HCTZ/ Zestoretic/ Prinzide",
		        Result = "med4000___54",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category546);

	
	        var category547 = new Category
	        {
		        CategoryID = 547,
		        Name = "DALMETECMeds",
		        Value = "4102 Loniten/ Minoxidil",
		        Result = "med4000___55",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category547);

	
	        // Not every Value pairs two names; this one carries a single name with a suffix.
	        var category548 = new Category
	        {
		        CategoryID = 548,
		        Name = "DALMETECMeds",
		        Value = "4080 Lopressor HCT",
		        Result = "med4000___56",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category548);

	
	        var category549 = new Category
	        {
		        CategoryID = 549,
		        Name = "DALMETECMeds",
		        Value = "4035 Lopressor/ Toprol/ Metoprolol",
		        Result = "med4000___57",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category549);

	
	        var category550 = new Category
	        {
		        CategoryID = 550,
		        Name = "DALMETECMeds",
		        Value = "4077 Losartan+HCTZ/ Hyzaar",
		        Result = "med4000___58",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category550);

	
	        var category551 = new Category
	        {
		        CategoryID = 551,
		        Name = "DALMETECMeds",
		        Value = "4001 Lotensin/ Benazepril",
		        Result = "med4000___59",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category551);

	
	        var category552 = new Category
	        {
		        CategoryID = 552,
		        Name = "DALMETECMeds",
		        Value = "4058 Lozol/ Indapamide",
		        Result = "med4000___60",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category552);

	
	        var category553 = new Category
	        {
		        CategoryID = 553,
		        Name = "DALMETECMeds",
		        Value = "4010 Mavik/ Trandolapril",
		        Result = "med4000___61",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category553);

	
	        var category554 = new Category
	        {
		        CategoryID = 554,
		        Name = "DALMETECMeds",
		        Value = "4064 Methyldopa + Chlorothiazide/ Aldoclor",
		        Result = "med4000___62",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category554);

	
	        var category555 = new Category
	        {
		        CategoryID = 555,
		        Name = "DALMETECMeds",
		        Value = "4100 Methyldopa/ Aldomet",
		        Result = "med4000___63",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category555);

	
	        var category556 = new Category
	        {
		        CategoryID = 556,
		        Name = "DALMETECMeds",
		        Value = "4065 Methylodpa+HCTZ/ Aldoril",
		        Result = "med4000___64",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category556);

	
	        var category557 = new Category
	        {
		        CategoryID = 557,
		        Name = "DALMETECMeds",
		        Value = "4059 Metolazone/ Mykroc/ Zaroaolyn",
		        Result = "med4000___65",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category557);

	
	        var category558 = new Category
	        {
		        CategoryID = 558,
		        Name = "DALMETECMeds",
		        Value = "4018 Micardis/ Telmisartan",
		        Result = "med4000___66",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category558);

	
	        var category559 = new Category
	        {
		        CategoryID = 559,
		        Name = "DALMETECMeds",
		        Value = "4054 Midamor/ Amiloride",
		        Result = "med4000___67",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category559);

	
	        var category560 = new Category
	        {
		        CategoryID = 560,
		        Name = "DALMETECMeds",
		        Value = "4023 Minipress/ Prazosin",
		        Result = "med4000___68",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category560);

	
	        var category561 = new Category
	        {
		        CategoryID = 561,
		        Name = "DALMETECMeds",
		        Value = "4095 Moexipril+HCTZ/ Uniretic",
		        Result = "med4000___69",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category561);

	
	        var category562 = new Category
	        {
		        CategoryID = 562,
		        Name = "DALMETECMeds",
		        Value = "4004 Monopril/ Fosinopril",
		        Result = "med4000___70",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category562);

	
	        var category563 = new Category
	        {
		        CategoryID = 563,
		        Name = "DALMETECMeds",
		        Value = "4072 Nadolol+Bendroflumethiazide/ Corzide",
		        Result = "med4000___71",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category563);

	
	        var category564 = new Category
	        {
		        CategoryID = 564,
		        Name = "DALMETECMeds",
		        Value = "4106 Nebivolol/ Bystolic",
		        Result = "med4000___72",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category564);

	
	        var category565 = new Category
	        {
		        CategoryID = 565,
		        Name = "DALMETECMeds",
		        Value = "4044 Nicardipine",
		        Result = "med4000___73",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category565);

	
	        var category566 = new Category
	        {
		        CategoryID = 566,
		        Name = "DALMETECMeds",
		        Value = "4061 Nitrostat/ NitroQuick/ Nitroguard/ Nitroglycerin",
		        Result = "med4000___74",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category566);

	
	        var category567 = new Category
	        {
		        CategoryID = 567,
		        Name = "DALMETECMeds",
		        Value = "4040 Norvasc/ Amlodipine",
		        Result = "med4000___75",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category567);

	
	        // A row with nearly the same Value, with a dash after the number, is seeded again as
	        // category638 in the 800 series with its own Result and MetaData; the two are separate
	        // options.
	        var category568 = new Category
	        {
		        CategoryID = 568,
		        Name = "DALMETECMeds",
		        Value = "4105 Norvasc+Lipitor",
		        Result = "med4000___76",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category568);

	
	        // End of the unbroken run: from category493 up to here, each Result number equals
	        // CategoryID minus 492 (569 gives med4000___77).
	        var category569 = new Category
	        {
		        CategoryID = 569,
		        Name = "DALMETECMeds",
		        Value = "4069 Olmesartan+HCTZ/ Benicar HCT",
		        Result = "med4000___77",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category569);

	
	        // Result skips from med4000___77 to med4000___79, and code 78 goes to category600 at
	        // the end of the series. From here to category599, the Result number is CategoryID
	        // minus 491 (570 gives 79, 599 gives 108).
	        var category570 = new Category
	        {
		        CategoryID = 570,
		        Name = "DALMETECMeds",
		        Value = "4103 Pindolol",
		        Result = "med4000___79",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category570);

	
	        var category571 = new Category
	        {
		        CategoryID = 571,
		        Name = "DALMETECMeds",
		        Value = "4042 Plendil/ Felodipine",
		        Result = "med4000___80",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category571);

	
	        var category572 = new Category
	        {
		        CategoryID = 572,
		        Name = "DALMETECMeds",
		        Value = "4085 Prazosin+Polythiazide/ Minizide",
		        Result = "med4000___81",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category572);

	
	        var category573 = new Category
	        {
		        CategoryID = 573,
		        Name = "DALMETECMeds",
		        Value = "4005 Prinivil/ Zestril/ Lisinopril",
		        Result = "med4000___82",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category573);

	
	        var category574 = new Category
	        {
		        CategoryID = 574,
		        Name = "DALMETECMeds",
		        Value = "4045 Procardia/ Adalat/ Nifedipine",
		        Result = "med4000___83",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category574);

	
	        var category575 = new Category
	        {
		        CategoryID = 575,
		        Name = "DALMETECMeds",
		        Value = "4078 Propranolol+HCTZ/ Inderide",
		        Result = "med4000___84",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category575);

	
	        var category576 = new Category
	        {
		        CategoryID = 576,
		        Name = "DALMETECMeds",
		        Value = "4008 Quinapril",
		        Result = "med4000___85",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category576);

	
	        var category577 = new Category
	        {
		        CategoryID = 577,
		        Name = "DALMETECMeds",
		        Value = "4062 Quinaretic/ Accuretic",
		        Result = "med4000___86",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category577);

	
	        var category578 = new Category
	        {
		        CategoryID = 578,
		        Name = "DALMETECMeds",
		        Value = "4089 Rauwolfia+Bendroflumethiazide/ Rauzide",
		        Result = "med4000___87",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category578);

	
	        var category579 = new Category
	        {
		        CategoryID = 579,
		        Name = "DALMETECMeds",
		        Value = "4101 Reserpine/ Serpasil",
		        Result = "med4000___88",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category579);

	
	        var category580 = new Category
	        {
		        CategoryID = 580,
		        Name = "DALMETECMeds",
		        Value = "4074 Reserpine+Methyclothiazide/ Diutensen-R",
		        Result = "med4000___89",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category580);

	
	        var category581 = new Category
	        {
		        CategoryID = 581,
		        Name = "DALMETECMeds",
		        Value = "4027 Sectral/ Monitan/ Acebutolol",
		        Result = "med4000___90",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category581);

	
	        var category582 = new Category
	        {
		        CategoryID = 582,
		        Name = "DALMETECMeds",
		        Value = "4063 Spironolactone + HCTZ/ Aldactazide",
		        Result = "med4000___91",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category582);

	
	        var category583 = new Category
	        {
		        CategoryID = 583,
		        Name = "DALMETECMeds",
		        Value = "4046 Sular/ Nisoldipine",
		        Result = "med4000___92",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category583);

	
	        var category584 = new Category
	        {
		        CategoryID = 584,
		        Name = "DALMETECMeds",
		        Value = "4084 Telmisartan+HCTZ/ Micardis HCT",
		        Result = "med4000___93",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category584);

	
	        var category585 = new Category
	        {
		        CategoryID = 585,
		        Name = "DALMETECMeds",
		        Value = "4022 Tenex/ Guanfacine",
		        Result = "med4000___94",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category585);

	
	        var category586 = new Category
	        {
		        CategoryID = 586,
		        Name = "DALMETECMeds",
		        Value = "4028 Tenormin/ Atenolol",
		        Result = "med4000___95",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category586);

	
	        var category587 = new Category
	        {
		        CategoryID = 587,
		        Name = "DALMETECMeds",
		        Value = "4014 Teveten/ Eprosartan",
		        Result = "med4000___96",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category587);

	
	        var category588 = new Category
	        {
		        CategoryID = 588,
		        Name = "DALMETECMeds",
		        Value = "4094 Timolol+HCTZ/ Timolide",
		        Result = "med4000___97",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category588);

	
	        var category589 = new Category
	        {
		        CategoryID = 589,
		        Name = "DALMETECMeds",
		        Value = "4034 Trandata/ Normodyne/ Labetalol",
		        Result = "med4000___98",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category589);

	
	        var category590 = new Category
	        {
		        CategoryID = 590,
		        Name = "DALMETECMeds",
		        Value = "4091 Trandolapril+Verapamil/ Tarka",
		        Result = "med4000___99",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category590);

	
	        var category591 = new Category
	        {
		        CategoryID = 591,
		        Name = "DALMETECMeds",
		        Value = "4105 Triamterene/ Dyrenium",
		        Result = "med4000___100",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category591);

	
	        var category592 = new Category
	        {
		        CategoryID = 592,
		        Name = "DALMETECMeds",
		        Value = "4074 Triamterene+HCTZ/ Maxzide/ Dyazide",
		        Result = "med4000___101",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category592);

	
	        var category593 = new Category
	        {
		        CategoryID = 593,
		        Name = "DALMETECMeds",
		        Value = "4006 Univasc/ Moexipril",
		        Result = "med4000___102",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category593);

	
	        // Its number, 4999, lies far above the other 4000-series numbers, which run from 4001
	        // to 4110, yet the row still sits between its alphabetical neighbours.
	        var category594 = new Category
	        {
		        CategoryID = 594,
		        Name = "DALMETECMeds",
		        Value = "4999 Unspecified Hypertension Medication",
		        Result = "med4000___103",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category594);

	
	        // 4109 coming after 4999 shows again that the Value number has no effect on row order.
	        var category595 = new Category
	        {
		        CategoryID = 595,
		        Name = "DALMETECMeds",
		        Value = "4109 Valsartan+Aliskiren",
		        Result = "med4000___104",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category595);

	
	        var category596 = new Category
	        {
		        CategoryID = 596,
		        Name = "DALMETECMeds",
		        Value = "4073 Valsartan+HCTZ/ Diovan",
		        Result = "med4000___105",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category596);

	
	        var category597 = new Category
	        {
		        CategoryID = 597,
		        Name = "DALMETECMeds",
		        Value = "4041 Vascor/ Bepridil",
		        Result = "med4000___106",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category597);

	
	        var category598 = new Category
	        {
		        CategoryID = 598,
		        Name = "DALMETECMeds",
		        Value = "4048 Verapamil/ Calan/ Covera/ Verelan/ Isoptin",
		        Result = "med4000___107",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category598);

	
	        var category599 = new Category
	        {
		        CategoryID = 599,
		        Name = "DALMETECMeds",
		        Value = "4030 Zebeta/ Bisoprolol",
		        Result = "med4000___108",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        context.Categories.Add(category599);

	
	        // Holds med4000___78, the code skipped earlier, so the series uses every code from 1
	        // to 108 once even though this row comes last.
	        var category600 = new Category
	        {
		        CategoryID = 600,
		        Name = "DALMETECMeds",
		        Value = "4099 Other hypertensive medications",
		        Result = "med4000___78",
		        MetaData = "4000 Series - Hypertensive Medications"
	        };
	        // The 4000 series is now fully added; category601 begins the next group with a
	        // different MetaData text and Result prefix.
	        context.Categories.Add(category600);

	
	        // 600-series group of seven rows, category601 to category607, with Results
	        // current_meds_600_series_ho___1 to ___7. Here a dash follows the Value number, and
	        // that number does not follow the Result order: "603-" has code 1, while "601-" in
	        // category602 has code 2.
	        var category601 = new Category
	        {
		        CategoryID = 601,
		        Name = "DALMETECMeds",
		        Value = "603- Estrogens",
		        Result = "current_meds_600_series_ho___1",
		        MetaData = "600 Series - Hormones & Steroids"
	        };
	        context.Categories.Add(category601);

	
	        // About 135 characters long. Value is limited to 200 characters in the initial schema,
	        // so longer lists of names need checking against that limit.
	        var category602 = new Category
	        {
		        CategoryID = 602,
		        Name = "DALMETECMeds",
		        Value = "601- Inhaled Steroids/ Inhaled Steroids Asthmacort/ Inhaled Steroids Beclovent/ Inhaled Steroids Triamcinolone/ Inhaled Steroids Vanceril",
		        Result = "current_meds_600_series_ho___2",
		        MetaData = "600 Series - Hormones & Steroids"
	        };
	        context.Categories.Add(category602);

	
	        var category603 = new Category
	        {
		        CategoryID = 603,
		        Name = "DALMETECMeds",
		        Value = "602- Progesterones Estrogen",
		        Result = "current_meds_600_series_ho___3",
		        MetaData = "600 Series - Hormones & Steroids"
	        };
	        context.Categories.Add(category603);

	
	        // At about 155 characters, this is the longest Value seeded in this method.
	        var category604 = new Category
	        {
		        CategoryID = 604,
		        Name = "DALMETECMeds",
		        Value = "604- Steroids Prednisone/ Steroids Prednisolone/ Steroids Hydrocortisone/ Steroids Dexamethasone/ Steroids Beclomethasone/ Steroids (Oral, injected, topical)",
		        Result = "current_meds_600_series_ho___4",
		        MetaData = "600 Series - Hormones & Steroids"
	        };
	        context.Categories.Add(category604);

	
	        var category605 = new Category
	        {
		        CategoryID = 605,
		        Name = "DALMETECMeds",
		        Value = "606- Testosterones",
		        Result = "current_meds_600_series_ho___5",
		        MetaData = "600 Series - Hormones & Steroids"
	        };
	        context.Categories.Add(category605);

	
	        var category606 = new Category
	        {
		        CategoryID = 606,
		        Name = "DALMETECMeds",
		        Value = "605- Thyroid Hormones",
		        Result = "current_meds_600_series_ho___6",
		        MetaData = "600 Series - Hormones & Steroids"
	        };
	        context.Categories.Add(category606);

	
	        // Last 600-series code, ___7.
	        var category607 = new Category
	        {
		        CategoryID = 607,
		        Name = "DALMETECMeds",
		        Value = "699- Other Hormones/ Other Hormoes Melatonin",
		        Result = "current_meds_600_series_ho___7",
		        MetaData = "600 Series - Hormones & Steroids"
	        };
	        context.Categories.Add(category607);

	
	        // 700-series group of sixteen rows, category608 to category623, with prefix
	        // current_meds_700_series_he___ and codes 1 to 16. Some Values carry numbers from
	        // other ranges, such as 239- in category609, so the group comes from MetaData, not
	        // from the Value number.
	        var category608 = new Category
	        {
		        CategoryID = 608,
		        Name = "DALMETECMeds",
		        Value = "711- Alinia",
		        Result = "current_meds_700_series_he___1",
		        MetaData = "700 Series - Hepatitis Meds"
	        };
	        context.Categories.Add(category608);

	
	        var category609 = new Category
	        {
		        CategoryID = 609,
		        Name = "DALMETECMeds",
		        Value = "239- Emtricitabine (Emtriva)",
		        Result = "current_meds_700_series_he___2",
		        MetaData = "700 Series - Hepatitis Meds"
	        };
	        context.Categories.Add(category609);

	
	        var category610 = new Category
	        {
		        CategoryID = 610,
		        Name = "DALMETECMeds",
		        Value = "709- Entecavir/ Baraclude/ BMS200475/ Entecavir/ Baraclude",
		        Result = "current_meds_700_series_he___3",
		        MetaData = "700 Series - Hepatitis Meds"
	        };
	        context.Categories.Add(category610);

	
	        var category611 = new Category
	        {
		        CategoryID = 611,
		        Name = "DALMETECMeds",
		        Value = "707- Famciclovir",
		        Result = "current_meds_700_series_he___4",
		        MetaData = "700 Series - Hepatitis Meds"
	        };
	        context.Categories.Add(category611);

	
	        var category612 = new Category
	        {
		        CategoryID = 612,
		        Name = "DALMETECMeds",
		        Value = "706- Hepsera/ Adefovir",
		        Result = "current_meds_700_series_he___5",
		        MetaData = "700 Series - Hepatitis Meds"
	        };
	        context.Categories.Add(category612);

	
	        var category613 = new Category
	        {
		        CategoryID = 613,
		        Name = "DALMETECMeds",
		        Value = "714- Incivek",
		        Result = "current_meds_700_series_he___6",
		        MetaData = "700 Series - Hepatitis Meds"
	        };
	        context.Categories.Add(category613);

	
	        // Value numbers are not padded to a common width: this one and category618's have two
	        // digits, while the rest of the group have three.
	        var category614 = new Category
	        {
		        CategoryID = 614,
		        Name = "DALMETECMeds",
		        Value = "90- Interferon Alpha",
		        Result = "current_meds_700_series_he___7",
		        MetaData = "700 Series - Hepatitis Meds"
	        };
	        context.Categories.Add(category614);

	
	        var category615 = new Category
	        {
		        CategoryID = 615,
		        Name = "DALMETECMeds",
		        Value = "704- Interferon Alpha + Ribavirin/ Rebetron",
		        Result = "current_meds_700_series_he___8",
		        MetaData = "700 Series - Hepatitis Meds"
	        };
	        context.Categories.Add(category615);

	
	        var category616 = new Category
	        {
		        CategoryID = 616,
		        Name = "DALMETECMeds",
		        Value = "705- Lamivudine/ Epivi / 3TC",
		        Result = "current_meds_700_series_he___9",
		        MetaData = "700 Series - Hepatitis Meds"
	        };
	        context.Categories.Add(category616);

	
	        // Result jumps from ___9 to ___11; ___10 belongs to category623, the last row of the
	        // group.
	        var category617 = new Category
	        {
		        CategoryID = 617,
		        Name = "DALMETECMeds",
		        Value = "242- Pegylated Interferon",
		        Result = "current_meds_700_series_he___11",
		        MetaData = "700 Series - Hepatitis Meds"
	        };
	        context.Categories.Add(category617);

	
	        var category618 = new Category
	        {
		        CategoryID = 618,
		        Name = "DALMETECMeds",
		        Value = "58- Ribavirin",
		        Result = "current_meds_700_series_he___12",
		        MetaData = "700 Series - Hepatitis Meds"
	        };
	        context.Categories.Add(category618);

	
	        var category619 = new Category
	        {
		        CategoryID = 619,
		        Name = "DALMETECMeds",
		        Value = "710- Telbivudine/ Tyzeka",
		        Result = "current_meds_700_series_he___13",
		        MetaData = "700 Series - Hepatitis Meds"
	        };
	        context.Categories.Add(category619);

	
	        var category620 = new Category
	        {
		        CategoryID = 620,
		        Name = "DALMETECMeds",
		        Value = "713- Victrelis",
		        Result = "current_meds_700_series_he___14",
		        MetaData = "700 Series - Hepatitis Meds"
	        };
	        context.Categories.Add(category620);

	
	        var category621 = new Category
	        {
		        CategoryID = 621,
		        Name = "DALMETECMeds",
		        Value = "708- Viread/ Tenofovir",
		        Result = "current_meds_700_series_he___15",
		        MetaData = "700 Series - Hepatitis Meds"
	        };
	        context.Categories.Add(category621);

	
	        var category622 = new Category
	        {
		        CategoryID = 622,
		        Name = "DALMETECMeds",
		        Value = "712- Xifaxan",
		        Result = "current_meds_700_series_he___16",
		        MetaData = "700 Series - Hepatitis Meds"
	        };
	        context.Categories.Add(category622);

	
	        // Takes ___10, which completes codes 1 to 16 for the group with each used once, though
	        // not in CategoryID order.
	        var category623 = new Category
	        {
		        CategoryID = 623,
		        Name = "DALMETECMeds",
		        Value = "799- Other Hepatits Therapy",
		        Result = "current_meds_700_series_he___10",
		        MetaData = "700 Series - Hepatitis Meds"
	        };
	        context.Categories.Add(category623);

	
	        // 800-series group of 24 rows, category624 to category647. Its codes start at
	        // current_meds_800_series_ch___25 and end at ___48, so this group has no ___1 to
	        // ___24.
	        var category624 = new Category
	        {
		        CategoryID = 624,
		        Name = "DALMETECMeds",
		        Value = "807- Altoprev/ Lovastatin/ Mevacor/ Altocor",
		        Result = "current_meds_800_series_ch___25",
		        MetaData = "800 Series - Cholesterol Meds"
	        };
	        context.Categories.Add(category624);

	
	        var category625 = new Category
	        {
		        CategoryID = 625,
		        Name = "DALMETECMeds",
		        Value = "801- Atorvastatin/ Lipitor",
		        Result = "current_meds_800_series_ch___26",
		        MetaData = "800 Series - Cholesterol Meds"
	        };
	        context.Categories.Add(category625);

	
	        var category626 = new Category
	        {
		        CategoryID = 626,
		        Name = "DALMETECMeds",
		        Value = "806- Atromid/ Clifibrate",
		        Result = "current_meds_800_series_ch___27",
		        MetaData = "800 Series - Cholesterol Meds"
	        };
	        context.Categories.Add(category626);

	
	        var category627 = new Category
	        {
		        CategoryID = 627,
		        Name = "DALMETECMeds",
		        Value = "802- Baycol/ Cerivastatin",
		        Result = "current_meds_800_series_ch___28",
		        MetaData = "800 Series - Cholesterol Meds"
	        };
	        context.Categories.Add(category627);

	
	        var category628 = new Category
	        {
		        CategoryID = 628,
		        Name = "DALMETECMeds",
		        Value = "814- Cholestyramine/ Questran",
		        Result = "current_meds_800_series_ch___29",
		        MetaData = "800 Series - Cholesterol Meds"
	        };
	        context.Categories.Add(category628);

	
	        var category629 = new Category
	        {
		        CategoryID = 629,
		        Name = "DALMETECMeds",
		        Value = "810- Colestid/ Colestipol",
		        Result = "current_meds_800_series_ch___30",
		        MetaData = "800 Series - Cholesterol Meds"
	        };
	        context.Categories.Add(category629);

	
	        var category630 = new Category
	        {
		        CategoryID = 630,
		        Name = "DALMETECMeds",
		        Value = "804- Fenofibrate/ Tricor",
		        Result = "current_meds_800_series_ch___31",
		        MetaData = "800 Series - Cholesterol Meds"
	        };
	        context.Categories.Add(category630);

	
	        var category631 = new Category
	        {
		        CategoryID = 631,
		        Name = "DALMETECMeds",
		        Value = "819- Fenofibric acid",
		        Result = "current_meds_800_series_ch___32",
		        MetaData = "800 Series - Cholesterol Meds"
	        };
	        context.Categories.Add(category631);

	
	        var category632 = new Category
	        {
		        CategoryID = 632,
		        Name = "DALMETECMeds",
		        Value = "805- Gemfibrozil/ Lopid",
		        Result = "current_meds_800_series_ch___33",
		        MetaData = "800 Series - Cholesterol Meds"
	        };
	        context.Categories.Add(category632);

	
	        // 539- sits in this group by MetaData even though its number differs from the group's
	        // 8xx numbers.
	        var category633 = new Category
	        {
		        CategoryID = 633,
		        Name = "DALMETECMeds",
		        Value = "539- Herbal Preps",
		        Result = "current_meds_800_series_ch___34",
		        MetaData = "800 Series - Cholesterol Meds"
	        };
	        context.Categories.Add(category633);

	
	        var category634 = new Category
	        {
		        CategoryID = 634,
		        Name = "DALMETECMeds",
		        Value = "812- Lescol/ Fluvastatin",
		        Result = "current_meds_800_series_ch___35",
		        MetaData = "800 Series - Cholesterol Meds"
	        };
	        context.Categories.Add(category634);

	
	        var category635 = new Category
	        {
		        CategoryID = 635,
		        Name = "DALMETECMeds",
		        Value = "820- Livalo",
		        Result = "current_meds_800_series_ch___36",
		        MetaData = "800 Series - Cholesterol Meds"
	        };
	        context.Categories.Add(category635);

	
	        var category636 = new Category
	        {
		        CategoryID = 636,
		        Name = "DALMETECMeds",
		        Value = "817- Lovastatin+Niacin/ Advicor",
		        Result = "current_meds_800_series_ch___37",
		        MetaData = "800 Series - Cholesterol Meds"
	        };
	        context.Categories.Add(category636);

	
	        var category637 = new Category
	        {
		        CategoryID = 637,
		        Name = "DALMETECMeds",
		        Value = "803- Niacin/ Niaspan",
		        Result = "current_meds_800_series_ch___38",
		        MetaData = "800 Series - Cholesterol Meds"
	        };
	        context.Categories.Add(category637);

	
	        // Near copy of category568's Value, here with a dash after the number. It has its own
	        // Result and MetaData, so the same text is offered in two groups.
	        var category638 = new Category
	        {
		        CategoryID = 638,
		        Name = "DALMETECMeds",
		        Value = "4105- Norvasc+Lipitor",
		        Result = "current_meds_800_series_ch___39",
		        MetaData = "800 Series - Cholesterol Meds"
	        };
	        context.Categories.Add(category638);

	
	        var category639 = new Category
	        {
		        CategoryID = 639,
		        Name = "DALMETECMeds",
		        Value = "818- Omega 3 Fatty Acids",
		        Result = "current_meds_800_series_ch___40",
		        MetaData = "800 Series - Cholesterol Meds"
	        };
	        context.Categories.Add(category639);

	
	        var category640 = new Category
	        {
		        CategoryID = 640,
		        Name = "DALMETECMeds",
		        Value = "808- Pravachol/ Pravigard/ Pravastitin",
		        Result = "current_meds_800_series_ch___41",
		        MetaData = "800 Series - Cholesterol Meds"
	        };
	        context.Categories.Add(category640);

	
	        var category641 = new Category
	        {
		        CategoryID = 641,
		        Name = "DALMETECMeds",
		        Value = "815- Rosuvastatin/ Crestor",
		        Result = "current_meds_800_series_ch___42",
		        MetaData = "800 Series - Cholesterol Meds"
	        };
	        context.Categories.Add(category641);

	
	        var category642 = new Category
	        {
		        CategoryID = 642,
		        Name = "DALMETECMeds",
		        Value = "809- Simvastitin/ Zocor",
		        Result = "current_meds_800_series_ch___43",
		        MetaData = "800 Series - Cholesterol Meds"
	        };
	        context.Categories.Add(category642);

	
	        // Same wording after the number as category679 in the next group; only the number and
	        // MetaData tell the two apart.
	        var category643 = new Category
	        {
		        CategoryID = 643,
		        Name = "DALMETECMeds",
		        Value = "899- Unspecified Medication",
		        Result = "current_meds_800_series_ch___44",
		        MetaData = "800 Series - Cholesterol Meds"
	        };
	        context.Categories.Add(category643);

	
	        // Another row whose number lies outside the group's range; MetaData alone places it
	        // here.
	        var category644 = new Category
	        {
		        CategoryID = 644,
		        Name = "DALMETECMeds",
		        Value = "503- Vitamins",
		        Result = "current_meds_800_series_ch___45",
		        MetaData = "800 Series - Cholesterol Meds"
	        };
	        context.Categories.Add(category644);

	
	        var category645 = new Category
	        {
		        CategoryID = 645,
		        Name = "DALMETECMeds",
		        Value = "816- Vytorin/ Ezetimibe+Simvastatin",
		        Result = "current_meds_800_series_ch___46",
		        MetaData = "800 Series - Cholesterol Meds"
	        };
	        context.Categories.Add(category645);

	
	        var category646 = new Category
	        {
		        CategoryID = 646,
		        Name = "DALMETECMeds",
		        Value = "811- Welchol",
		        Result = "current_meds_800_series_ch___47",
		        MetaData = "800 Series - Cholesterol Meds"
	        };
	        context.Categories.Add(category646);

	
	        var category647 = new Category
	        {
		        CategoryID = 647,
		        Name = "DALMETECMeds",
		        Value = "813- Zetia/ Ezetimibe",
		        Result = "current_meds_800_series_ch___48",
		        MetaData = "800 Series - Cholesterol Meds"
	        };
	        context.Categories.Add(category647);

	
	        // 900-series group of 33 rows, category648 to category680, with Results meds12___34 to
	        // meds12___66. Unlike the other prefixes, this one does not repeat the series number.
	        var category648 = new Category
	        {
		        CategoryID = 648,
		        Name = "DALMETECMeds",
		        Value = "901- Acarbose/Precose",
		        Result = "meds12___34",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category648);

	
	        var category649 = new Category
	        {
		        CategoryID = 649,
		        Name = "DALMETECMeds",
		        Value = "902- Acetohexamide/Dymelor",
		        Result = "meds12___35",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category649);

	
	        var category650 = new Category
	        {
		        CategoryID = 650,
		        Name = "DALMETECMeds",
		        Value = "908- Actos/Pioglitazone",
		        Result = "meds12___36",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category650);

	
	        var category651 = new Category
	        {
		        CategoryID = 651,
		        Name = "DALMETECMeds",
		        Value = "904- Amaryl/Glimepiride",
		        Result = "meds12___37",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category651);

	
	        var category652 = new Category
	        {
		        CategoryID = 652,
		        Name = "DALMETECMeds",
		        Value = "910- Avandia/Rosiglitazone",
		        Result = "meds12___38",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category652);

	
	        var category653 = new Category
	        {
		        CategoryID = 653,
		        Name = "DALMETECMeds",
		        Value = "924- Avandia+Amaryl/Avandaryl",
		        Result = "meds12___39",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category653);

	
	        var category654 = new Category
	        {
		        CategoryID = 654,
		        Name = "DALMETECMeds",
		        Value = "903- Chlorpropamide/Diabinese",
		        Result = "meds12___40",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category654);

	
	        var category655 = new Category
	        {
		        CategoryID = 655,
		        Name = "DALMETECMeds",
		        Value = "921- Exanitide/Byetta",
		        Result = "meds12___41",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category655);

	
	        var category656 = new Category
	        {
		        CategoryID = 656,
		        Name = "DALMETECMeds",
		        Value = "930- Exenatide",
		        Result = "meds12___42",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category656);

	
	        var category657 = new Category
	        {
		        CategoryID = 657,
		        Name = "DALMETECMeds",
		        Value = "926- Glimepiride+Pioglitazone/Duetact",
		        Result = "meds12___43",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category657);

	
	        var category658 = new Category
	        {
		        CategoryID = 658,
		        Name = "DALMETECMeds",
		        Value = "913- Glipizide/Glucotrol",
		        Result = "meds12___44",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category658);

	
	        var category659 = new Category
	        {
		        CategoryID = 659,
		        Name = "DALMETECMeds",
		        Value = "914- Glucophage/Metformin",
		        Result = "meds12___45",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category659);

	
	        var category660 = new Category
	        {
		        CategoryID = 660,
		        Name = "DALMETECMeds",
		        Value = "912- Glyburide/Diabeta/Glynase/Micronase",
		        Result = "meds12___46",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category660);

	
	        var category661 = new Category
	        {
		        CategoryID = 661,
		        Name = "DALMETECMeds",
		        Value = "905- Glyburide+metformin",
		        Result = "meds12___47",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category661);

	
	        var category662 = new Category
	        {
		        CategoryID = 662,
		        Name = "DALMETECMeds",
		        Value = "907- Glyset/Miglitol",
		        Result = "meds12___48",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category662);

	
	        var category663 = new Category
	        {
		        CategoryID = 663,
		        Name = "DALMETECMeds",
		        Value = "917- Humalog/Lyspro",
		        Result = "meds12___49",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category663);

	
	        // A Value may contain a comma; nothing here splits Values on commas.
	        var category664 = new Category
	        {
		        CategoryID = 664,
		        Name = "DALMETECMeds",
		        Value = "992- Insulin, type unspecified",
		        Result = "meds12___50",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category664);

	
	        var category665 = new Category
	        {
		        CategoryID = 665,
		        Name = "DALMETECMeds",
		        Value = "919- Lantus/Glargine",
		        Result = "meds12___51",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category665);

	
	        var category666 = new Category
	        {
		        CategoryID = 666,
		        Name = "DALMETECMeds",
		        Value = "920- Lavemir/Detemir",
		        Result = "meds12___52",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category666);

	
	        var category667 = new Category
	        {
		        CategoryID = 667,
		        Name = "DALMETECMeds",
		        Value = "931- Linagliptin",
		        Result = "meds12___53",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category667);

	
	        var category668 = new Category
	        {
		        CategoryID = 668,
		        Name = "DALMETECMeds",
		        Value = "906- Meglitinide/non-Sulfonylurea",
		        Result = "meds12___54",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category668);

	
	        var category669 = new Category
	        {
		        CategoryID = 669,
		        Name = "DALMETECMeds",
		        Value = "918- NovoLog/Aspart",
		        Result = "meds12___55",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category669);

	
	        var category670 = new Category
	        {
		        CategoryID = 670,
		        Name = "DALMETECMeds",
		        Value = "925- Pioglitazone+Metformin/ Actosmet",
		        Result = "meds12___56",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category670);

	
	        var category671 = new Category
	        {
		        CategoryID = 671,
		        Name = "DALMETECMeds",
		        Value = "909- Prandin/Repaglinide",
		        Result = "meds12___57",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category671);

	
	        var category672 = new Category
	        {
		        CategoryID = 672,
		        Name = "DALMETECMeds",
		        Value = "916- Rosiglitazone+Metformin/Avandamet",
		        Result = "meds12___58",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category672);

	
	        var category673 = new Category
	        {
		        CategoryID = 673,
		        Name = "DALMETECMeds",
		        Value = "929- Saxagliptin",
		        Result = "meds12___59",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category673);

	
	        var category674 = new Category
	        {
		        CategoryID = 674,
		        Name = "DALMETECMeds",
		        Value = "928- Saxagliptin+Metformin",
		        Result = "meds12___60",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category674);

	
	        var category675 = new Category
	        {
		        CategoryID = 675,
		        Name = "DALMETECMeds",
		        Value = "922- Siagliptin/Januvia",
		        Result = "meds12___61",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category675);

	
	        var category676 = new Category
	        {
		        CategoryID = 676,
		        Name = "DALMETECMeds",
		        Value = "923- Sitagliptin+Metformin/Janumet",
		        Result = "meds12___62",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category676);

	
	        var category677 = new Category
	        {
		        CategoryID = 677,
		        Name = "DALMETECMeds",
		        Value = "915- Starlix/Nateglinide",
		        Result = "meds12___63",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category677);

	
	        var category678 = new Category
	        {
		        CategoryID = 678,
		        Name = "DALMETECMeds",
		        Value = "911- Tolazamide/Tolinase/Tolimide",
		        Result = "meds12___64",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category678);

	
	        var category679 = new Category
	        {
		        CategoryID = 679,
		        Name = "DALMETECMeds",
		        Value = "991- Unspecified Medication",
		        Result = "meds12___65",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category679);

	
	        // Last 900-series row, meds12___66.
	        var category680 = new Category
	        {
		        CategoryID = 680,
		        Name = "DALMETECMeds",
		        Value = "927- Victoza",
		        Result = "meds12___66",
		        MetaData = "900 Series - Diabetes Meds"
	        };
	        context.Categories.Add(category680);

	
	        // HIV group of nineteen rows, category681 to category699, with no number prefix in
	        // Value. "3-TC" begins with a digit and a dash like the numbered Values elsewhere, but
	        // here that is the name itself. Results hiv_meds___1 to ___19 match the Exams columns
	        // hiv_meds___1_Ref to hiv_meds___19_Ref one for one.
	        var category681 = new Category
	        {
		        CategoryID = 681,
		        Name = "DALMETECMeds",
		        Value = "3-TC",
		        Result = "hiv_meds___1",
		        MetaData = "HIV Medications"
	        };
	        context.Categories.Add(category681);

	
	        var category682 = new Category
	        {
		        CategoryID = 682,
		        Name = "DALMETECMeds",
		        Value = "Abacavir",
		        Result = "hiv_meds___2",
		        MetaData = "HIV Medications"
	        };
	        context.Categories.Add(category682);

	
	        var category683 = new Category
	        {
		        CategoryID = 683,
		        Name = "DALMETECMeds",
		        Value = "Atripla",
		        Result = "hiv_meds___3",
		        MetaData = "HIV Medications"
	        };
	        context.Categories.Add(category683);

	
	        var category684 = new Category
	        {
		        CategoryID = 684,
		        Name = "DALMETECMeds",
		        Value = "Fosamprenavir",
		        Result = "hiv_meds___4",
		        MetaData = "HIV Medications"
	        };
	        context.Categories.Add(category684);

	
	        var category685 = new Category
	        {
		        CategoryID = 685,
		        Name = "DALMETECMeds",
		        Value = "Atazanavir",
		        Result = "hiv_meds___5",
		        MetaData = "HIV Medications"
	        };
	        context.Categories.Add(category685);

	
	        var category686 = new Category
	        {
		        CategoryID = 686,
		        Name = "DALMETECMeds",
		        Value = "Combivir",
		        Result = "hiv_meds___6",
		        MetaData = "HIV Medications"
	        };
	        context.Categories.Add(category686);

	
	        var category687 = new Category
	        {
		        CategoryID = 687,
		        Name = "DALMETECMeds",
		        Value = "d4T",
		        Result = "hiv_meds___7",
		        MetaData = "HIV Medications"
	        };
	        context.Categories.Add(category687);

	
	        var category688 = new Category
	        {
		        CategoryID = 688,
		        Name = "DALMETECMeds",
		        Value = "Darunavir",
		        Result = "hiv_meds___8",
		        MetaData = "HIV Medications"
	        };
	        context.Categories.Add(category688);

	
	        var category689 = new Category
	        {
		        CategoryID = 689,
		        Name = "DALMETECMeds",
		        Value = "Dd1",
		        Result = "hiv_meds___9",
		        MetaData = "HIV Medications"
	        };
	        context.Categories.Add(category689);

	
	        var category690 = new Category
	        {
		        CategoryID = 690,
		        Name = "DALMETECMeds",
		        Value = "Efavirenz",
		        Result = "hiv_meds___10",
		        MetaData = "HIV Medications"
	        };
	        context.Categories.Add(category690);

	
	        var category691 = new Category
	        {
		        CategoryID = 691,
		        Name = "DALMETECMeds",
		        Value = "Etravirine",
		        Result = "hiv_meds___11",
		        MetaData = "HIV Medications"
	        };
	        context.Categories.Add(category691);

	
	        var category692 = new Category
	        {
		        CategoryID = 692,
		        Name = "DALMETECMeds",
		        Value = "Lopinavir",
		        Result = "hiv_meds___12",
		        MetaData = "HIV Medications"
	        };
	        context.Categories.Add(category692);

	
	        var category693 = new Category
	        {
		        CategoryID = 693,
		        Name = "DALMETECMeds",
		        Value = "Raltegravir",
		        Result = "hiv_meds___13",
		        MetaData = "HIV Medications"
	        };
	        context.Categories.Add(category693);

	
	        var category694 = new Category
	        {
		        CategoryID = 694,
		        Name = "DALMETECMeds",
		        Value = "Nevirapine",
		        Result = "hiv_meds___14",
		        MetaData = "HIV Medications"
	        };
	        context.Categories.Add(category694);

	
	        var category695 = new Category
	        {
		        CategoryID = 695,
		        Name = "DALMETECMeds",
		        Value = "Ritonavir",
		        Result = "hiv_meds___15",
		        MetaData = "HIV Medications"
	        };
	        context.Categories.Add(category695);

	
	        var category696 = new Category
	        {
		        CategoryID = 696,
		        Name = "DALMETECMeds",
		        Value = "Saquinavir",
		        Result = "hiv_meds___16",
		        MetaData = "HIV Medications"
	        };
	        context.Categories.Add(category696);

	
	        var category697 = new Category
	        {
		        CategoryID = 697,
		        Name = "DALMETECMeds",
		        Value = "Tenofovir",
		        Result = "hiv_meds___17",
		        MetaData = "HIV Medications"
	        };
	        context.Categories.Add(category697);

	
	        var category698 = new Category
	        {
		        CategoryID = 698,
		        Name = "DALMETECMeds",
		        Value = "Trizivir",
		        Result = "hiv_meds___18",
		        MetaData = "HIV Medications"
	        };
	        context.Categories.Add(category698);

	
	        // hiv_meds___19, the highest code in the group and the last hiv_meds column in Exams.
	        var category699 = new Category
	        {
		        CategoryID = 699,
		        Name = "DALMETECMeds",
		        Value = "Truvada",
		        Result = "hiv_meds___19",
		        MetaData = "HIV Medications"
	        };
	        context.Categories.Add(category699);

	
	        // Two-row group. comon_meds___1 and comon_meds___2 are spelled exactly as the stems of
	        // the Exams columns comon_meds___1_Ref and comon_meds___2_Ref, so a spelling change on
	        // one side alone breaks that match.
	        var category700 = new Category
	        {
		        CategoryID = 700,
		        Name = "DALMETECMeds",
		        Value = "ASA",
		        Result = "comon_meds___1",
		        MetaData = "Common Miscellaneous Medications"
	        };
	        context.Categories.Add(category700);

	
	        // Last DALMETECMeds row; CategoryID then jumps from 701 to 704.
	        var category701 = new Category
	        {
		        CategoryID = 701,
		        Name = "DALMETECMeds",
		        Value = "Other",
		        Result = "comon_meds___2",
		        MetaData = "Common Miscellaneous Medications"
	        };
	        // All 209 medication rows, category493 to category701, are now added across seven
	        // MetaData groups of 108, 7, 16, 24, 33, 19 and 2 rows.
	        context.Categories.Add(category701);

	
	        // Nine-row findings list, category704 to category712, with Results panal___1 to
	        // panal___9. MetaData is null here, as in every list from this point to the end.
	        var category704 = new Category
	        {
		        CategoryID = 704,
		        Name = "DALMETECPanel",
		        Value = "no external lesion",
		        Result = "panal___1",
		        MetaData = null
	        };
	        context.Categories.Add(category704);

	
	        var category705 = new Category
	        {
		        CategoryID = 705,
		        Name = "DALMETECPanel",
		        Value = "perianal rash",
		        Result = "panal___2",
		        MetaData = null
	        };
	        context.Categories.Add(category705);

	
	        var category706 = new Category
	        {
		        CategoryID = 706,
		        Name = "DALMETECPanel",
		        Value = "condyloma/ warts/s",
		        Result = "panal___3",
		        MetaData = null
	        };
	        context.Categories.Add(category706);

	
	        var category707 = new Category
	        {
		        CategoryID = 707,
		        Name = "DALMETECPanel",
		        Value = "vesicular outbreak",
		        Result = "panal___4",
		        MetaData = null
	        };
	        context.Categories.Add(category707);

	
	        var category708 = new Category
	        {
		        CategoryID = 708,
		        Name = "DALMETECPanel",
		        Value = "excoriation",
		        Result = "panal___5",
		        MetaData = null
	        };
	        context.Categories.Add(category708);

	
	        var category709 = new Category
	        {
		        CategoryID = 709,
		        Name = "DALMETECPanel",
		        Value = "external hemorrhoids",
		        Result = "panal___6",
		        MetaData = null
	        };
	        context.Categories.Add(category709);

	
	        var category710 = new Category
	        {
		        CategoryID = 710,
		        Name = "DALMETECPanel",
		        Value = "Leukoplastic lesion",
		        Result = "panal___7",
		        MetaData = null
	        };
	        context.Categories.Add(category710);

	
	        var category711 = new Category
	        {
		        CategoryID = 711,
		        Name = "DALMETECPanel",
		        Value = "Erosion/ulceration",
		        Result = "panal___8",
		        MetaData = null
	        };
	        context.Categories.Add(category711);

	
	        // Lower-case "other". In-memory C# string equality treats it as different from
	        // "Other", while database comparisons follow the column's collation.
	        var category712 = new Category
	        {
		        CategoryID = 712,
		        Name = "DALMETECPanel",
		        Value = "other",
		        Result = "panal___9",
		        MetaData = null
	        };
	        context.Categories.Add(category712);

	
	        // Four-row list with Results "1" to "4". The next list, UCLADRE2, reuses the same four
	        // codes, so a code alone does not identify a row.
	        var category713 = new Category
	        {
		        CategoryID = 713,
		        Name = "UCLADRE",
		        Value = "normal tone",
		        Result = "1",
		        MetaData = null
	        };
	        context.Categories.Add(category713);

	
	        var category714 = new Category
	        {
		        CategoryID = 714,
		        Name = "UCLADRE",
		        Value = "decreased tone",
		        Result = "2",
		        MetaData = null
	        };
	        context.Categories.Add(category714);

	
	        var category715 = new Category
	        {
		        CategoryID = 715,
		        Name = "UCLADRE",
		        Value = "increased tone",
		        Result = "3",
		        MetaData = null
	        };
	        context.Categories.Add(category715);

	
	        var category716 = new Category
	        {
		        CategoryID = 716,
		        Name = "UCLADRE",
		        Value = "other",
		        Result = "4",
		        MetaData = null
	        };
	        context.Categories.Add(category716);

	
	        // Second four-row list, category717 to category720, which shares codes "1" to "4" with
	        // the list before it.
	        var category717 = new Category
	        {
		        CategoryID = 717,
		        Name = "UCLADRE2",
		        Value = "No lump or masses",
		        Result = "1",
		        MetaData = null
	        };
	        context.Categories.Add(category717);

	
	        var category718 = new Category
	        {
		        CategoryID = 718,
		        Name = "UCLADRE2",
		        Value = "Noted mass",
		        Result = "2",
		        MetaData = null
	        };
	        context.Categories.Add(category718);

	
	        var category719 = new Category
	        {
		        CategoryID = 719,
		        Name = "UCLADRE2",
		        Value = "Rough textured lesion",
		        Result = "3",
		        MetaData = null
	        };
	        context.Categories.Add(category719);

	
	        // Last row of this list; CategoryID then skips 721.
	        var category720 = new Category
	        {
		        CategoryID = 720,
		        Name = "UCLADRE2",
		        Value = "Tender/Pain on palpatation",
		        Result = "4",
		        MetaData = null
	        };
	        context.Categories.Add(category720);

	
	        // Five-row list, category722 to category726, with Results "1" to "5".
	        var category722 = new Category
	        {
		        CategoryID = 722,
		        Name = "DALMETECProstate",
		        Value = "normal sized without nodules",
		        Result = "1",
		        MetaData = null
	        };
	        context.Categories.Add(category722);

	
	        var category723 = new Category
	        {
		        CategoryID = 723,
		        Name = "DALMETECProstate",
		        Value = "enlarged",
		        Result = "2",
		        MetaData = null
	        };
	        context.Categories.Add(category723);

	
	        var category724 = new Category
	        {
		        CategoryID = 724,
		        Name = "DALMETECProstate",
		        Value = "nodule(s) present",
		        Result = "3",
		        MetaData = null
	        };
	        context.Categories.Add(category724);

	
	        var category725 = new Category
	        {
		        CategoryID = 725,
		        Name = "DALMETECProstate",
		        Value = "not present",
		        Result = "4",
		        MetaData = null
	        };
	        context.Categories.Add(category725);

	
	        // "other" takes the last code, "5".
	        var category726 = new Category
	        {
		        CategoryID = 726,
		        Name = "DALMETECProstate",
		        Value = "other",
		        Result = "5",
		        MetaData = null
	        };
	        context.Categories.Add(category726);

	
	        // Ten-row list, category727 to category736, with codes examrevealed___1 to ___10.
	        var category727 = new Category
	        {
		        CategoryID = 727,
		        Name = "DALMETECExamRevealed",
		        Value = "transition zone was visualized in entirety",
		        Result = "examrevealed___1",
		        MetaData = null
	        };
	        context.Categories.Add(category727);

	
	        var category728 = new Category
	        {
		        CategoryID = 728,
		        Name = "DALMETECExamRevealed",
		        Value = "transition zone was poorly visualized",
		        Result = "examrevealed___2",
		        MetaData = null
	        };
	        context.Categories.Add(category728);

	
	        var category729 = new Category
	        {
		        CategoryID = 729,
		        Name = "DALMETECExamRevealed",
		        Value = "condyloma",
		        Result = "examrevealed___3",
		        MetaData = null
	        };
	        // "condyloma" also appears, capitalised, in the lesion characteristics list
	        // (category834), with a different Name and code.
	        context.Categories.Add(category729);

	
	        var category730 = new Category
	        {
		        CategoryID = 730,
		        Name = "DALMETECExamRevealed",
		        Value = "acetowhite changes",
		        Result = "examrevealed___4",
		        MetaData = null
	        };
	        context.Categories.Add(category730);

	
	        var category731 = new Category
	        {
		        CategoryID = 731,
		        Name = "DALMETECExamRevealed",
		        Value = "hemorrhoidal tissue",
		        Result = "examrevealed___5",
		        MetaData = null
	        };
	        context.Categories.Add(category731);

	
	        var category732 = new Category
	        {
		        CategoryID = 732,
		        Name = "DALMETECExamRevealed",
		        Value = "erosion/ ucler",
		        Result = "examrevealed___6",
		        MetaData = null
	        };
	        context.Categories.Add(category732);

	
	        var category733 = new Category
	        {
		        CategoryID = 733,
		        Name = "DALMETECExamRevealed",
		        Value = "mucoid discharge",
		        Result = "examrevealed___7",
		        MetaData = null
	        };
	        context.Categories.Add(category733);

	
	        var category734 = new Category
	        {
		        CategoryID = 734,
		        Name = "DALMETECExamRevealed",
		        Value = "hypermia",
		        Result = "examrevealed___8",
		        MetaData = null
	        };
	        context.Categories.Add(category734);

	
	        // Takes examrevealed___10 ahead of category736's ___9, so code order and CategoryID
	        // order differ at the end of this list.
	        var category735 = new Category
	        {
		        CategoryID = 735,
		        Name = "DALMETECExamRevealed",
		        Value = "TZ disrupted",
		        Result = "examrevealed___10",
		        MetaData = null
	        };
	        context.Categories.Add(category735);

	
	        // CategoryID then jumps from 736 to 750.
	        var category736 = new Category
	        {
		        CategoryID = 736,
		        Name = "DALMETECExamRevealed",
		        Value = "other",
		        Result = "examrevealed___9",
		        MetaData = null
	        };
	        context.Categories.Add(category736);

	
	        // Thirteen-row biopsy site list, category750 to category762. Results bx___1 to bx___12
	        // equal the stems of the Exams columns bx___1_Ref to bx___12_Ref, and Exams also has
	        // Bx1 to Bx12. The same clock Values return in the DALMETECLesionClock list with plain
	        // numeric Results.
	        var category750 = new Category
	        {
		        CategoryID = 750,
		        Name = "DALMETECBx",
		        Value = "1:00",
		        Result = "bx___1",
		        MetaData = null
	        };
	        context.Categories.Add(category750);

	
	        var category751 = new Category
	        {
		        CategoryID = 751,
		        Name = "DALMETECBx",
		        Value = "2:00",
		        Result = "bx___2",
		        MetaData = null
	        };
	        context.Categories.Add(category751);

	
	        var category752 = new Category
	        {
		        CategoryID = 752,
		        Name = "DALMETECBx",
		        Value = "3:00",
		        Result = "bx___3",
		        MetaData = null
	        };
	        context.Categories.Add(category752);

	
	        var category753 = new Category
	        {
		        CategoryID = 753,
		        Name = "DALMETECBx",
		        Value = "4:00",
		        Result = "bx___4",
		        MetaData = null
	        };
	        context.Categories.Add(category753);

	
	        var category754 = new Category
	        {
		        CategoryID = 754,
		        Name = "DALMETECBx",
		        Value = "5:00",
		        Result = "bx___5",
		        MetaData = null
	        };
	        context.Categories.Add(category754);

	
	        var category755 = new Category
	        {
		        CategoryID = 755,
		        Name = "DALMETECBx",
		        Value = "6:00",
		        Result = "bx___6",
		        MetaData = null
	        };
	        context.Categories.Add(category755);

	
	        var category756 = new Category
	        {
		        CategoryID = 756,
		        Name = "DALMETECBx",
		        Value = "7:00",
		        Result = "bx___7",
		        MetaData = null
	        };
	        context.Categories.Add(category756);

	
	        var category757 = new Category
	        {
		        CategoryID = 757,
		        Name = "DALMETECBx",
		        Value = "8:00",
		        Result = "bx___8",
		        MetaData = null
	        };
	        context.Categories.Add(category757);

	
	        var category758 = new Category
	        {
		        CategoryID = 758,
		        Name = "DALMETECBx",
		        Value = "9:00",
		        Result = "bx___9",
		        MetaData = null
	        };
	        context.Categories.Add(category758);

	
	        // Two-digit hours start here. Sorted as text, "10:00" comes before "2:00", so order by
	        // CategoryID or by the numeric Result suffix.
	        var category759 = new Category
	        {
		        CategoryID = 759,
		        Name = "DALMETECBx",
		        Value = "10:00",
		        Result = "bx___10",
		        MetaData = null
	        };
	        context.Categories.Add(category759);

	
	        var category760 = new Category
	        {
		        CategoryID = 760,
		        Name = "DALMETECBx",
		        Value = "11:00",
		        Result = "bx___11",
		        MetaData = null
	        };
	        context.Categories.Add(category760);

	
	        var category761 = new Category
	        {
		        CategoryID = 761,
		        Name = "DALMETECBx",
		        Value = "12:00",
		        Result = "bx___12",
		        MetaData = null
	        };
	        context.Categories.Add(category761);

	
	        // "Not done" takes bx___13, one past the twelve clock positions; CategoryID then jumps
	        // from 762 to 772.
	        var category762 = new Category
	        {
		        CategoryID = 762,
		        Name = "DALMETECBx",
		        Value = "Not done",
		        Result = "bx___13",
		        MetaData = null
	        };
	        context.Categories.Add(category762);

	
	        // Nine-row hemostasis list, category772 to category780, with codes hemo___1 to
	        // hemo___9.
	        var category772 = new Category
	        {
		        CategoryID = 772,
		        Name = "DALMETECHemo",
		        Value = "Monsel's Paste",
		        Result = "hemo___1",
		        MetaData = null
	        };
	        context.Categories.Add(category772);

	
	        var category773 = new Category
	        {
		        CategoryID = 773,
		        Name = "DALMETECHemo",
		        Value = "Silver nitrate",
		        Result = "hemo___2",
		        MetaData = null
	        };
	        context.Categories.Add(category773);

	
	        var category774 = new Category
	        {
		        CategoryID = 774,
		        Name = "DALMETECHemo",
		        Value = "Infrared Coagulator",
		        Result = "hemo___3",
		        MetaData = null
	        };
	        context.Categories.Add(category774);

	
	        var category775 = new Category
	        {
		        CategoryID = 775,
		        Name = "DALMETECHemo",
		        Value = "Electrocautery",
		        Result = "hemo___4",
		        MetaData = null
	        };
	        context.Categories.Add(category775);

	
	        var category776 = new Category
	        {
		        CategoryID = 776,
		        Name = "DALMETECHemo",
		        Value = "Lidocaine with Epinephrine",
		        Result = "hemo___5",
		        MetaData = null
	        };
	        context.Categories.Add(category776);

	
	        var category777 = new Category
	        {
		        CategoryID = 777,
		        Name = "DALMETECHemo",
		        Value = "Marcaine with Epinephrine",
		        Result = "hemo___6",
		        MetaData = null
	        };
	        context.Categories.Add(category777);

	
	        // Takes hemo___9 even though it comes before the rows with hemo___7 and hemo___8.
	        var category778 = new Category
	        {
		        CategoryID = 778,
		        Name = "DALMETECHemo",
		        Value = "Pressure",
		        Result = "hemo___9",
		        MetaData = null
	        };
	        context.Categories.Add(category778);

	
	        var category779 = new Category
	        {
		        CategoryID = 779,
		        Name = "DALMETECHemo",
		        Value = "Not achieved",
		        Result = "hemo___7",
		        MetaData = null
	        };
	        context.Categories.Add(category779);

	
	        // "Other" is hemo___8; Exams keeps a separate OtherHemostasis column.
	        var category780 = new Category
	        {
		        CategoryID = 780,
		        Name = "DALMETECHemo",
		        Value = "Other",
		        Result = "hemo___8",
		        MetaData = null
	        };
	        context.Categories.Add(category780);

	
	        // Seven-row tolerance list, category781 to category787. Codes ptol___1 to ptol___7
	        // match the Exams columns ptol___1_Ref to ptol___7_Ref.
	        var category781 = new Category
	        {
		        CategoryID = 781,
		        Name = "UCLAPTOL",
		        Value = "Well and without complication",
		        Result = "ptol___1",
		        MetaData = null
	        };
	        context.Categories.Add(category781);

	
	        var category782 = new Category
	        {
		        CategoryID = 782,
		        Name = "UCLAPTOL",
		        Value = "With some anxiety and without complication",
		        Result = "ptol___2",
		        MetaData = null
	        };
	        context.Categories.Add(category782);

	
	        var category783 = new Category
	        {
		        CategoryID = 783,
		        Name = "UCLAPTOL",
		        Value = "Poorly with discomfort but without complication",
		        Result = "ptol___3",
		        MetaData = null
	        };
	        context.Categories.Add(category783);

	
	        var category784 = new Category
	        {
		        CategoryID = 784,
		        Name = "UCLAPTOL",
		        Value = "Poorly with pain at which time the procedure was stopped",
		        Result = "ptol___4",
		        MetaData = null
	        };
	        context.Categories.Add(category784);

	
	        var category785 = new Category
	        {
		        CategoryID = 785,
		        Name = "UCLAPTOL",
		        Value = "With excessive bleeding and hemostasis achieved",
		        Result = "ptol___5",
		        MetaData = null
	        };
	        context.Categories.Add(category785);

	
	        var category786 = new Category
	        {
		        CategoryID = 786,
		        Name = "UCLAPTOL",
		        Value = "With anxiety and poorly tolerated",
		        Result = "ptol___6",
		        MetaData = null
	        };
	        context.Categories.Add(category786);

	
	        var category787 = new Category
	        {
		        CategoryID = 787,
		        Name = "UCLAPTOL",
		        Value = "Other",
		        Result = "ptol___7",
		        MetaData = null
	        };
	        context.Categories.Add(category787);

	
	        // Five-row aftercare list, category788 to category792. Codes ptad___1 to ptad___5
	        // match the Exams columns ptad___1_Ref to ptad___5_Ref.
	        var category788 = new Category
	        {
		        CategoryID = 788,
		        Name = "UCLAPTAD",
		        Value = "Nothing in anus for 7-10days",
		        Result = "ptad___1",
		        MetaData = null
	        };
	        context.Categories.Add(category788);

	
	        // About 110 characters; long sentences fit because Value allows 200.
	        var category789 = new Category
	        {
		        CategoryID = 789,
		        Name = "UCLAPTAD",
		        Value = "Contact study coordinator or clinic for any pain or bleeding occurring for more than 72 hours or fever/ chills",
		        Result = "ptad___2",
		        MetaData = null
	        };
	        context.Categories.Add(category789);

	
	        var category790 = new Category
	        {
		        CategoryID = 790,
		        Name = "UCLAPTAD",
		        Value = "May take Tylenol (if not allergic) for mild soreness/ pain",
		        Result = "ptad___3",
		        MetaData = null
	        };
	        context.Categories.Add(category790);

	
	        var category791 = new Category
	        {
		        CategoryID = 791,
		        Name = "UCLAPTAD",
		        Value = "Other",
		        Result = "ptad___4",
		        MetaData = null
	        };
	        context.Categories.Add(category791);

	
	        var category792 = new Category
	        {
		        CategoryID = 792,
		        Name = "UCLAPTAD",
		        Value = "AfterCare Handout Provided",
		        Result = "ptad___5",
		        MetaData = null
	        };
	        context.Categories.Add(category792);

	
	        // Four-row location list, category795 to category798, with Results "1" to "4";
	        // CategoryID jumps from 792 to 795 before it.
	        var category795 = new Category
	        {
		        CategoryID = 795,
		        Name = "DALMETECLocation",
		        Value = "DALMETEC",
		        Result = "1",
		        MetaData = null
	        };
	        context.Categories.Add(category795);

	
	        var category796 = new Category
	        {
		        CategoryID = 796,
		        Name = "DALMETECLocation",
		        Value = "DAP",
		        Result = "2",
		        MetaData = null
	        };
	        context.Categories.Add(category796);

	
	        var category797 = new Category
	        {
		        CategoryID = 797,
		        Name = "DALMETECLocation",
		        Value = "Pelsaro",
		        Result = "3",
		        MetaData = null
	        };
	        context.Categories.Add(category797);

	
	        var category798 = new Category
	        {
		        CategoryID = 798,
		        Name = "DALMETECLocation",
		        Value = "SF",
		        Result = "4",
		        MetaData = null
	        };
	        // Location list complete; the race list follows.
	        context.Categories.Add(category798);

	
	        // Nineteen-row race list, category799 to category818. The first Result, race_752___1,
	        // ends in a number, while the others put a short letter code between race_752___ and
	        // _752. Each Result is an Exams column name without its "_Ref" suffix, for example
	        // race_752___eteej_752 and race_752___eteej_752_Ref.
	        var category799 = new Category
	        {
		        CategoryID = 799,
		        Name = "DALMETECRace",
		        Value = "Western European (including British, Irish, Dutch, French, Scandinavian, German, etc.)",
		        Result = "race_752___1",
		        MetaData = null
	        };
	        context.Categories.Add(category799);

	
	        // Value text may contain commas and parentheses, and it is stored as written.
	        var category800 = new Category
	        {
		        CategoryID = 800,
		        Name = "DALMETECRace",
		        Value = "Eastern European Jewish (including Russian, Polish, Ukrainian, etc.)",
		        Result = "race_752___eteej_752",
		        MetaData = null
	        };
	        context.Categories.Add(category800);

	
	        var category801 = new Category
	        {
		        CategoryID = 801,
		        Name = "DALMETECRace",
		        Value = "Eastern European Non-Jewish (including Russian, Polish, Ukrainian, etc.)",
		        Result = "race_752___etenj_752",
		        MetaData = null
	        };
	        context.Categories.Add(category801);

	
	        var category802 = new Category
	        {
		        CategoryID = 802,
		        Name = "DALMETECRace",
		        Value = "Mediterranean (including Spanish, Greek, Italian, Moroccan, etc.)",
		        Result = "race_752___etmed_752",
		        MetaData = null
	        };
	        context.Categories.Add(category802);

	
	        var category803 = new Category
	        {
		        CategoryID = 803,
		        Name = "DALMETECRace",
		        Value = "Middle Eastern (including Iraqi, Iranian, Turkish, etc.)",
		        Result = "race_752___ethme_752",
		        MetaData = null
	        };
	        context.Categories.Add(category803);

	
	        var category804 = new Category
	        {
		        CategoryID = 804,
		        Name = "DALMETECRace",
		        Value = "Central or South American (including Mexican, Guatemalan, Brazilian, Argentine, etc.)",
		        Result = "race_752___etsam_752",
		        MetaData = null
	        };
	        context.Categories.Add(category804);

	
	        var category805 = new Category
	        {
		        CategoryID = 805,
		        Name = "DALMETECRace",
		        Value = "Central or South Asian (including Indian and Pakistani)",
		        Result = "race_752___etcsa_752",
		        MetaData = null
	        };
	        context.Categories.Add(category805);

	
	        var category806 = new Category
	        {
		        CategoryID = 806,
		        Name = "DALMETECRace",
		        Value = "Southeastern Asian (including Indonesian, Malaysian, Vietnamese, etc.)",
		        Result = "race_752___etsea_752",
		        MetaData = null
	        };
	        context.Categories.Add(category806);

	
	        // Short single-word Values sit beside long descriptive ones in the same list; Value
	        // length is limited only by the 200-character column.
	        var category807 = new Category
	        {
		        CategoryID = 807,
		        Name = "DALMETECRace",
		        Value = "Chinese",
		        Result = "race_752___etchi_752",
		        MetaData = null
	        };
	        context.Categories.Add(category807);

	
	        var category808 = new Category
	        {
		        CategoryID = 808,
		        Name = "DALMETECRace",
		        Value = "Japanese",
		        Result = "race_752___etjap_752",
		        MetaData = null
	        };
	        context.Categories.Add(category808);

	
	        var category809 = new Category
	        {
		        CategoryID = 809,
		        Name = "DALMETECRace",
		        Value = "Pacific Islander (including Samoan, etc.)",
		        Result = "race_752___ethpi_752",
		        MetaData = null
	        };
	        context.Categories.Add(category809);

	
	        var category810 = new Category
	        {
		        CategoryID = 810,
		        Name = "DALMETECRace",
		        Value = "Haitian",
		        Result = "race_752___ethai_752",
		        MetaData = null
	        };
	        context.Categories.Add(category810);

	
	        var category811 = new Category
	        {
		        CategoryID = 811,
		        Name = "DALMETECRace",
		        Value = "Jamaican",
		        Result = "race_752___etjam_752",
		        MetaData = null
	        };
	        context.Categories.Add(category811);

	
	        var category812 = new Category
	        {
		        CategoryID = 812,
		        Name = "DALMETECRace",
		        Value = "Cuban",
		        Result = "race_752___etcub_752",
		        MetaData = null
	        };
	        context.Categories.Add(category812);

	
	        var category813 = new Category
	        {
		        CategoryID = 813,
		        Name = "DALMETECRace",
		        Value = "Other Carribean",
		        Result = "race_752___etoca_752",
		        MetaData = null
	        };
	        context.Categories.Add(category813);

	
	        var category814 = new Category
	        {
		        CategoryID = 814,
		        Name = "DALMETECRace",
		        Value = "East African (including Kenyan, Ugandan, etc.)",
		        Result = "race_752___ethea_752",
		        MetaData = null
	        };
	        context.Categories.Add(category814);

	
	        var category815 = new Category
	        {
		        CategoryID = 815,
		        Name = "DALMETECRace",
		        Value = "Zairian",
		        Result = "race_752___etzar_752",
		        MetaData = null
	        };
	        context.Categories.Add(category815);

	
	        // Last letter-coded entry before "Other"; CategoryID skips 817 next.
	        var category816 = new Category
	        {
		        CategoryID = 816,
		        Name = "DALMETECRace",
		        Value = "Other African countries",
		        Result = "race_752___etoaf_752",
		        MetaData = null
	        };
	        context.Categories.Add(category816);

	
	        // "Other" takes race_752___etoth_752, which matches the last race column in Exams.
	        var category818 = new Category
	        {
		        CategoryID = 818,
		        Name = "DALMETECRace",
		        Value = "Other",
		        Result = "race_752___etoth_752",
		        MetaData = null
	        };
	        context.Categories.Add(category818);

	
	        // Twelve-row list, category819 to category830, which reuses the clock Values of the
	        // biopsy list with plain Results "1" to "12". Sorted as text, these Results run "1",
	        // "10", "11", "12", "2", so numeric order needs them parsed.
	        var category819 = new Category
	        {
		        CategoryID = 819,
		        Name = "DALMETECLesionClock",
		        Value = "1:00",
		        Result = "1",
		        MetaData = null
	        };
	        context.Categories.Add(category819);

	
	        var category820 = new Category
	        {
		        CategoryID = 820,
		        Name = "DALMETECLesionClock",
		        Value = "2:00",
		        Result = "2",
		        MetaData = null
	        };
	        context.Categories.Add(category820);

	
	        var category821 = new Category
	        {
		        CategoryID = 821,
		        Name = "DALMETECLesionClock",
		        Value = "3:00",
		        Result = "3",
		        MetaData = null
	        };
	        context.Categories.Add(category821);

	
	        var category822 = new Category
	        {
		        CategoryID = 822,
		        Name = "DALMETECLesionClock",
		        Value = "4:00",
		        Result = "4",
		        MetaData = null
	        };
	        context.Categories.Add(category822);

	
	        var category823 = new Category
	        {
		        CategoryID = 823,
		        Name = "DALMETECLesionClock",
		        Value = "5:00",
		        Result = "5",
		        MetaData = null
	        };
	        context.Categories.Add(category823);

	
	        var category824 = new Category
	        {
		        CategoryID = 824,
		        Name = "DALMETECLesionClock",
		        Value = "6:00",
		        Result = "6",
		        MetaData = null
	        };
	        context.Categories.Add(category824);

	
	        var category825 = new Category
	        {
		        CategoryID = 825,
		        Name = "DALMETECLesionClock",
		        Value = "7:00",
		        Result = "7",
		        MetaData = null
	        };
	        context.Categories.Add(category825);

	
	        var category826 = new Category
	        {
		        CategoryID = 826,
		        Name = "DALMETECLesionClock",
		        Value = "8:00",
		        Result = "8",
		        MetaData = null
	        };
	        context.Categories.Add(category826);

	
	        var category827 = new Category
	        {
		        CategoryID = 827,
		        Name = "DALMETECLesionClock",
		        Value = "9:00",
		        Result = "9",
		        MetaData = null
	        };
	        context.Categories.Add(category827);

	
	        var category828 = new Category
	        {
		        CategoryID = 828,
		        Name = "DALMETECLesionClock",
		        Value = "10:00",
		        Result = "10",
		        MetaData = null
	        };
	        context.Categories.Add(category828);

	
	        var category829 = new Category
	        {
		        CategoryID = 829,
		        Name = "DALMETECLesionClock",
		        Value = "11:00",
		        Result = "11",
		        MetaData = null
	        };
	        context.Categories.Add(category829);

	
	        // Ends the clock list at "12".
	        var category830 = new Category
	        {
		        CategoryID = 830,
		        Name = "DALMETECLesionClock",
		        Value = "12:00",
		        Result = "12",
		        MetaData = null
	        };
	        context.Categories.Add(category830);

	
	        // 32-row lesion characteristics list, category831 to category862, with Results "10" to
	        // "41". Every code has two digits, so text order and numeric order agree, for example
	        // "10" < "39" < "41".
	        var category831 = new Category
	        {
		        CategoryID = 831,
		        Name = "DALMETECLesionChars",
		        Value = "Acetowhite",
		        Result = "10",
		        MetaData = null
	        };
	        context.Categories.Add(category831);

	
	        var category832 = new Category
	        {
		        CategoryID = 832,
		        Name = "DALMETECLesionChars",
		        Value = "Atypical Vessels",
		        Result = "11",
		        MetaData = null
	        };
	        context.Categories.Add(category832);

	
	        var category833 = new Category
	        {
		        CategoryID = 833,
		        Name = "DALMETECLesionChars",
		        Value = "Cerebriform",
		        Result = "12",
		        MetaData = null
	        };
	        context.Categories.Add(category833);

	
	        var category834 = new Category
	        {
		        CategoryID = 834,
		        Name = "DALMETECLesionChars",
		        Value = "Condyloma",
		        Result = "13",
		        MetaData = null
	        };
	        context.Categories.Add(category834);

	
	        var category835 = new Category
	        {
		        CategoryID = 835,
		        Name = "DALMETECLesionChars",
		        Value = "Dull",
		        Result = "14",
		        MetaData = null
	        };
	        context.Categories.Add(category835);

	
	        var category836 = new Category
	        {
		        CategoryID = 836,
		        Name = "DALMETECLesionChars",
		        Value = "Epithelial Honeycombing",
		        Result = "15",
		        MetaData = null
	        };
	        context.Categories.Add(category836);

	
	        var category837 = new Category
	        {
		        CategoryID = 837,
		        Name = "DALMETECLesionChars",
		        Value = "Erosion",
		        Result = "16",
		        MetaData = null
	        };
	        context.Categories.Add(category837);

	
	        var category838 = new Category
	        {
		        CategoryID = 838,
		        Name = "DALMETECLesionChars",
		        Value = "Flat",
		        Result = "17",
		        MetaData = null
	        };
	        context.Categories.Add(category838);

	
	        var category839 = new Category
	        {
		        CategoryID = 839,
		        Name = "DALMETECLesionChars",
		        Value = "Friable",
		        Result = "18",
		        MetaData = null
	        };
	        context.Categories.Add(category839);

	
	        var category840 = new Category
	        {
		        CategoryID = 840,
		        Name = "DALMETECLesionChars",
		        Value = "Glandular",
		        Result = "19",
		        MetaData = null
	        };
	        context.Categories.Add(category840);

	
	        var category841 = new Category
	        {
		        CategoryID = 841,
		        Name = "DALMETECLesionChars",
		        Value = "Lacey",
		        Result = "20",
		        MetaData = null
	        };
	        context.Categories.Add(category841);

	
	        var category842 = new Category
	        {
		        CategoryID = 842,
		        Name = "DALMETECLesionChars",
		        Value = "Leukoplakia",
		        Result = "21",
		        MetaData = null
	        };
	        context.Categories.Add(category842);

	
	        // The apostrophe is an ordinary character in the stored value, because EF sends values
	        // as parameters rather than as SQL text.
	        var category843 = new Category
	        {
		        CategoryID = 843,
		        Name = "DALMETECLesionChars",
		        Value = "Lugol's negative",
		        Result = "22",
		        MetaData = null
	        };
	        context.Categories.Add(category843);

	
	        var category844 = new Category
	        {
		        CategoryID = 844,
		        Name = "DALMETECLesionChars",
		        Value = "Lugol's positive",
		        Result = "23",
		        MetaData = null
	        };
	        context.Categories.Add(category844);

	
	        var category845 = new Category
	        {
		        CategoryID = 845,
		        Name = "DALMETECLesionChars",
		        Value = "Mosaicism",
		        Result = "24",
		        MetaData = null
	        };
	        context.Categories.Add(category845);

	
	        var category846 = new Category
	        {
		        CategoryID = 846,
		        Name = "DALMETECLesionChars",
		        Value = "Poorly Defined",
		        Result = "25",
		        MetaData = null
	        };
	        context.Categories.Add(category846);

	
	        var category847 = new Category
	        {
		        CategoryID = 847,
		        Name = "DALMETECLesionChars",
		        Value = "Punctation",
		        Result = "26",
		        MetaData = null
	        };
	        context.Categories.Add(category847);

	
	        var category848 = new Category
	        {
		        CategoryID = 848,
		        Name = "DALMETECLesionChars",
		        Value = "Raised",
		        Result = "27",
		        MetaData = null
	        };
	        context.Categories.Add(category848);

	
	        var category849 = new Category
	        {
		        CategoryID = 849,
		        Name = "DALMETECLesionChars",
		        Value = "Ringed Glands",
		        Result = "28",
		        MetaData = null
	        };
	        context.Categories.Add(category849);

	
	        var category850 = new Category
	        {
		        CategoryID = 850,
		        Name = "DALMETECLesionChars",
		        Value = "Rough",
		        Result = "29",
		        MetaData = null
	        };
	        context.Categories.Add(category850);

	
	        var category851 = new Category
	        {
		        CategoryID = 851,
		        Name = "DALMETECLesionChars",
		        Value = "Shiny",
		        Result = "30",
		        MetaData = null
	        };
	        context.Categories.Add(category851);

	
	        var category852 = new Category
	        {
		        CategoryID = 852,
		        Name = "DALMETECLesionChars",
		        Value = "Smooth",
		        Result = "31",
		        MetaData = null
	        };
	        context.Categories.Add(category852);

	
	        var category853 = new Category
	        {
		        CategoryID = 853,
		        Name = "DALMETECLesionChars",
		        Value = "Striated Vessels",
		        Result = "32",
		        MetaData = null
	        };
	        context.Categories.Add(category853);

	
	        var category854 = new Category
	        {
		        CategoryID = 854,
		        Name = "DALMETECLesionChars",
		        Value = "Thickened",
		        Result = "33",
		        MetaData = null
	        };
	        context.Categories.Add(category854);

	
	        var category855 = new Category
	        {
		        CategoryID = 855,
		        Name = "DALMETECLesionChars",
		        Value = "Tiger Striping",
		        Result = "34",
		        MetaData = null
	        };
	        context.Categories.Add(category855);

	
	        var category856 = new Category
	        {
		        CategoryID = 856,
		        Name = "DALMETECLesionChars",
		        Value = "Ulcerated",
		        Result = "35",
		        MetaData = null
	        };
	        context.Categories.Add(category856);

	
	        var category857 = new Category
	        {
		        CategoryID = 857,
		        Name = "DALMETECLesionChars",
		        Value = "Variable Lugol's uptake",
		        Result = "36",
		        MetaData = null
	        };
	        context.Categories.Add(category857);

	
	        var category858 = new Category
	        {
		        CategoryID = 858,
		        Name = "DALMETECLesionChars",
		        Value = "Vascularity",
		        Result = "37",
		        MetaData = null
	        };
	        context.Categories.Add(category858);

	
	        var category859 = new Category
	        {
		        CategoryID = 859,
		        Name = "DALMETECLesionChars",
		        Value = "Warty Tissue",
		        Result = "38",
		        MetaData = null
	        };
	        context.Categories.Add(category859);

	
	        var category860 = new Category
	        {
		        CategoryID = 860,
		        Name = "DALMETECLesionChars",
		        Value = "Well Defined",
		        Result = "39",
		        MetaData = null
	        };
	        context.Categories.Add(category860);

	
	        var category861 = new Category
	        {
		        CategoryID = 861,
		        Name = "DALMETECLesionChars",
		        Value = "White epithelium",
		        Result = "40",
		        MetaData = null
	        };
	        context.Categories.Add(category861);

	
	        // "Other" takes the last code, "41".
	        var category862 = new Category
	        {
		        CategoryID = 862,
		        Name = "DALMETECLesionChars",
		        Value = "Other",
		        Result = "41",
		        MetaData = null
	        };
	        context.Categories.Add(category862);

	
	        // Eight-row carrier list, category863 to category870. Result holds a host name instead
	        // of a code, and MetaData is null.
	        var category863 = new Category
	        {
		        CategoryID = 863,
		        Name = "PhoneCarrier",
		        Value = "Alltell",
		        Result = "message.alltel.com",
		        MetaData = null
	        };
	        context.Categories.Add(category863);

	
	        var category864 = new Category
	        {
		        CategoryID = 864,
		        Name = "PhoneCarrier",
		        Value = "AT&T",
		        Result = "txt.att.net ",
		        MetaData = null
	        };
	        context.Categories.Add(category864);

	
	        var category865 = new Category
	        {
		        CategoryID = 865,
		        Name = "PhoneCarrier",
		        Value = "Boost Mobile",
		        Result = "myboostmobile.com",
		        MetaData = null
	        };
	        context.Categories.Add(category865);

	
	        var category866 = new Category
	        {
		        CategoryID = 866,
		        Name = "PhoneCarrier",
		        Value = "Metro PCS",
		        Result = "mymetropcs.com",
		        MetaData = null
	        };
	        context.Categories.Add(category866);

	
	        var category867 = new Category
	        {
		        CategoryID = 867,
		        Name = "PhoneCarrier",
		        Value = "Sprint",
		        Result = "messaging.sprintpcs.com",
		        MetaData = null
	        };
	        context.Categories.Add(category867);

	
	        var category868 = new Category
	        {
		        CategoryID = 868,
		        Name = "PhoneCarrier",
		        Value = "T-Mobile",
		        Result = "tmomail.net",
		        MetaData = null
	        };
	        context.Categories.Add(category868);

	
	        var category869 = new Category
	        {
		        CategoryID = 869,
		        Name = "PhoneCarrier",
		        Value = "Verizon",
		        Result = "vtext.com",
		        MetaData = null
	        };
	        context.Categories.Add(category869);

	
	        var category870 = new Category
	        {
		        CategoryID = 870,
		        Name = "PhoneCarrier",
		        Value = "Virgin Mobile",
		        Result = "vmobl.com",
		        MetaData = null
	        };
	        // Carrier list complete.
	        context.Categories.Add(category870);

	
	        // Another row under Name "Medication", with a short Value. The parent lookups below
	        // compare Value exactly, so this row is never taken for the first parent, and since no
	        // child rows are named after it, it gets no children.
	        var category871 = new Category
	        {
		        CategoryID = 871,
		        Name = "Medication",
		        Value = "Ty",
		        Result = null,
		        MetaData = null
	        };
	        // Last Add: the context now holds every row as Added, and none of them is in the
	        // database yet.
	        context.Categories.Add(category871);

            #endregion

            // Writes every added row in one call. The linking queries below run against the
            // database, which does not see rows that are only Added in the context, so they must
            // come after this save.
            context.SaveChanges();

            // First parent, found by exact Name and Value. EF hands back the instance it already
            // tracks from the save, so the collection edits below apply to that same object.
            // category871 shares the Name but not the Value and is skipped. If nothing matched,
            // FirstOrDefault would give null and the Add below would throw.
            var tylenol = context.Categories.Where(x => x.Name == "Medication" && x.Value == "Tylenol").FirstOrDefault();
            // ToList reads all matches before the loop starts, so the loop walks a fixed list
            // instead of an open query. Two rows match, category33 and category38.
            foreach (var child in context.Categories.Where(x => x.Name == "Medication-Tylenol-Dosage").ToList())
            {
                // This changes only the object graph in the context; the link is stored only when
                // the context is next saved, which this method does not do.
                tylenol.Categories.Add(child);
            }
            // Matches only category34.
            foreach (var child in context.Categories.Where(x => x.Name == "Medication-Tylenol-Purpose").ToList())
            {
                // Dosage and purpose children end up in the same Categories collection, and
                // afterwards the child's Name suffix is what tells them apart.
                tylenol.Categories.Add(child);
            }

            // Second parent, found the same way; its children are category40 and category41.
            var advil = context.Categories.Where(x => x.Name == "Medication" && x.Value == "Advil").FirstOrDefault();
            // One match, category40.
            foreach (var child in context.Categories.Where(x => x.Name == "Medication-Advil-Dosage").ToList())
            {
                advil.Categories.Add(child);
            }
            // One match, category41.
            foreach (var child in context.Categories.Where(x => x.Name == "Medication-Advil-Purpose").ToList())
            {
                advil.Categories.Add(child);
            }

            // Third parent; its Value must match category42's spelling exactly.
            var ibuprofin = context.Categories.Where(x => x.Name == "Medication" && x.Value == "Ibuprofin").FirstOrDefault();
            // One match, category43; category33 shares its Value but not its Name.
            foreach (var child in context.Categories.Where(x => x.Name == "Medication-Ibuprofin-Dosage").ToList())
            {
                ibuprofin.Categories.Add(child);
            }
            // One match, category44.
            foreach (var child in context.Categories.Where(x => x.Name == "Medication-Ibuprofin-Purpose").ToList())
            {
                // Last link: the third parent now holds two children, as the second does, while
                // the first holds three.
                ibuprofin.Categories.Add(child);
            }
        }
    }
}

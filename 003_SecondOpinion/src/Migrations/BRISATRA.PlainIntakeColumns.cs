/*
 * Renames every stored intake-form answer in brisatraintakeform from a control-prefixed column
 * (rb, txt, cb or sel) to an unprefixed one without losing data. Up() does not touch the database
 * itself. It records Entity Framework operations, which the migrator later runs in the order they
 * were recorded: first the new text columns are added, then one raw UPDATE fills them, then the
 * old prefixed columns are dropped. CopyIntoPlainlyNamedColumns pairs each source with its target
 * by name alone. It cuts the source at its first capital letter, so the spelling of every
 * AddColumn name must equal a source minus its prefix. PhoneNumber and Address are added with no
 * source in the copy list, so they start out NULL on rows that already exist.
 */
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
namespace SecondOpinion.Migrations
{
    public sealed partial class BRISATRA : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Adds a plainly named text column for every intake-form answer, then drops the old
        /// columns named after form controls. Values are copied from each old column to its new
        /// one after the AddColumn calls and before the DropColumn calls, so stored answers are
        /// kept.
        /// </summary>
        public override void Up()
        {
            // The first of the worst-pain answers. Every AddColumn here passes c.String() with no
            // length or nullable argument. Entity Framework therefore creates a nullable column of
            // the provider's default unbounded text type. Existing rows hold NULL in it until the
            // UPDATE recorded further down assigns a value.
            AddColumn("dbo.brisatraintakeform", "WorstPainBack", c => c.String());
            // Each option of the worst-pain question has its own column, not one column holding
            // the chosen option. The copy keeps that one-column-per-option layout unchanged.
            AddColumn("dbo.brisatraintakeform", "WorstPainLeg", c => c.String());
            AddColumn("dbo.brisatraintakeform", "WorstPainEqual", c => c.String());
            // WorstPainStopEverYes and WorstPainStopEverNo are separate columns. Code reading this
            // question after the migration has to look at both to find the answer a row carries.
            AddColumn("dbo.brisatraintakeform", "WorstPainStopEverYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "WorstPainStopEverNo", c => c.String());
            // BackProbStartInury is spelled exactly as rbBackProbStartInury after its two-letter
            // prefix. The copy finds its target purely by cutting the source at the first capital,
            // so renaming only one side makes the UPDATE name a column that does not exist, and
            // the statement fails.
            AddColumn("dbo.brisatraintakeform", "BackProbStartInury", c => c.String());
            AddColumn("dbo.brisatraintakeform", "BackProbStartAccident", c => c.String());
            // The cause-of-problem group ends with a no-specific-cause option. Like its two
            // partners above, it is copied as its own assignment.
            AddColumn("dbo.brisatraintakeform", "BackProbStartNoSpecificCause", c => c.String());
            // Previous history uses a Yes column, a free-text column and a No column side by side.
            // Surgery, bladder changes, physically demanding job, allergies and smoking follow the
            // same shape, each with its own name for the text column.
            AddColumn("dbo.brisatraintakeform", "PrevHistOfBackProbYes", c => c.String());
            // Its source is txtPrevHistOfBackProbDescribe, whose prefix has three letters rather
            // than two. The cut at the first capital still lands on the P, so prefix length never
            // matters to the derivation.
            AddColumn("dbo.brisatraintakeform", "PrevHistOfBackProbDescribe", c => c.String());
            AddColumn("dbo.brisatraintakeform", "PrevHistOfBackProbNo", c => c.String());
            // The surgery triple mirrors the previous-history triple.
            // HadSurgeryForBackProbDescribe is copied from the txt column of the same remaining
            // name.
            AddColumn("dbo.brisatraintakeform", "HadSurgeryForBackProbYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "HadSurgeryForBackProbDescribe", c => c.String());
            AddColumn("dbo.brisatraintakeform", "HadSurgeryForBackProbNo", c => c.String());
            // Episode length is six option columns, from under six weeks up to over twelve months,
            // plus NA. Nothing in this migration folds them into a single value, so a row keeps
            // whichever of these columns it had filled.
            AddColumn("dbo.brisatraintakeform", "HowLongCurrentEpLessThan6weeks", c => c.String());
            AddColumn("dbo.brisatraintakeform", "HowLongCurrentEp6to12weeks", c => c.String());
            AddColumn("dbo.brisatraintakeform", "HowLongCurrentEp3to6months", c => c.String());
            AddColumn("dbo.brisatraintakeform", "HowLongCurrentEp6to12months", c => c.String());
            AddColumn("dbo.brisatraintakeform", "HowLongCurrentEpGreaterThan12months", c => c.String());
            // HowLongCurrentEpNA is an ordinary text column like the others. The NA option is
            // stored the same way as the duration options, not as a NULL.
            AddColumn("dbo.brisatraintakeform", "HowLongCurrentEpNA", c => c.String());
            // The claim columns come from cb-prefixed sources. The UPDATE moves each one on its
            // own, so whatever combination of these four a row held is kept as it was.
            AddColumn("dbo.brisatraintakeform", "CurrentlyInvolvedInLegalAction", c => c.String());
            AddColumn("dbo.brisatraintakeform", "CurrentlyInvolvedInInsuranceClaim", c => c.String());
            // CurrentlyInvolvedInWorersCompensation must match the name cut from
            // cbCurrentlyInvolvedInWorersCompensation letter for letter. The derivation only drops
            // the prefix and never alters the rest of the name.
            AddColumn("dbo.brisatraintakeform", "CurrentlyInvolvedInWorersCompensation", c => c.String());
            // CurrentlyInvolvedInNoClaim closes the claim group. It is a column of its own, not
            // the absence of values in the other three.
            AddColumn("dbo.brisatraintakeform", "CurrentlyInvolvedInNoClaim", c => c.String());
            // The pain ratings came from select lists, yet they are stored as text. Any numeric
            // comparison or average has to parse the value first, and must handle null.
            AddColumn("dbo.brisatraintakeform", "BackPainAtBest", c => c.String());
            // BackPainAtWorst and the rating columns after it, down to WeaknessInLegOrFoot, are
            // filled from sel-prefixed sources. The SET clause copies each value as it is, with no
            // conversion in this migration.
            AddColumn("dbo.brisatraintakeform", "BackPainAtWorst", c => c.String());
            AddColumn("dbo.brisatraintakeform", "LegPainAtBest", c => c.String());
            AddColumn("dbo.brisatraintakeform", "LegPainAtWorst", c => c.String());
            // LowBackPain, LegPain, NumbLegOrFoot and WeaknessInLegOrFoot are also fed from sel
            // columns. Any arithmetic on them needs the same parsing and null handling as the pain
            // ratings above.
            AddColumn("dbo.brisatraintakeform", "LowBackPain", c => c.String());
            AddColumn("dbo.brisatraintakeform", "LegPain", c => c.String());
            AddColumn("dbo.brisatraintakeform", "NumbLegOrFoot", c => c.String());
            AddColumn("dbo.brisatraintakeform", "WeaknessInLegOrFoot", c => c.String());
            // Improving, staying the same and getting worse are three option columns of one
            // question. The UPDATE copies all three for every row.
            AddColumn("dbo.brisatraintakeform", "PainIsImproving", c => c.String());
            AddColumn("dbo.brisatraintakeform", "PainIsStayingTheSame", c => c.String());
            AddColumn("dbo.brisatraintakeform", "PainIsGettingWorse", c => c.String());
            // MakesSymptomsWorse and MakesSymptomsBetter are free-text answers carried over from
            // txt-prefixed columns of the same remaining name.
            AddColumn("dbo.brisatraintakeform", "MakesSymptomsWorse", c => c.String());
            AddColumn("dbo.brisatraintakeform", "MakesSymptomsBetter", c => c.String());
            AddColumn("dbo.brisatraintakeform", "BladderChangesYes", c => c.String());
            // The text column of the bladder triple is named BladderChanges with no suffix. That
            // is exactly what cutting txtBladderChanges at its first capital produces, so no
            // Describe suffix may be added here unless the source changes too.
            AddColumn("dbo.brisatraintakeform", "BladderChanges", c => c.String());
            AddColumn("dbo.brisatraintakeform", "BladderChangesNo", c => c.String());
            // Medication answers come in triples of Dose, Quantity and WhenStart per medication,
            // all plain text. Six medications are listed. Each triple is added here, copied from
            // txt columns with the same remaining names, and dropped in the same order.
            AddColumn("dbo.brisatraintakeform", "MedicationDoseTylenolOrOtherOTC", c => c.String());
            AddColumn("dbo.brisatraintakeform", "MedicationQuantityTylenolOrOtherOTC", c => c.String());
            AddColumn("dbo.brisatraintakeform", "MedicationWhenStartTylenolOrOtherOTC", c => c.String());
            // The second medication triple. Its three names must stay in step with the three txt
            // sources in the copy list, or the UPDATE fails on an unknown column.
            AddColumn("dbo.brisatraintakeform", "MedicationDosePrescriptionAntiInflammatory", c => c.String());
            AddColumn("dbo.brisatraintakeform", "MedicationQuantityPrescriptionAntiInflammatory", c => c.String());
            AddColumn("dbo.brisatraintakeform", "MedicationWhenStartPrescriptionAntiInflammatory", c => c.String());
            // A medication name containing a digit still derives cleanly. The digit follows the
            // first capital, and the cut only looks for the first A to Z letter.
            AddColumn("dbo.brisatraintakeform", "MedicationDoseTylenol3Or4", c => c.String());
            AddColumn("dbo.brisatraintakeform", "MedicationQuantityTylenol3Or4", c => c.String());
            AddColumn("dbo.brisatraintakeform", "MedicationWhenStartTylenol3Or4", c => c.String());
            AddColumn("dbo.brisatraintakeform", "MedicationDosePercocet", c => c.String());
            AddColumn("dbo.brisatraintakeform", "MedicationQuantityPercocet", c => c.String());
            AddColumn("dbo.brisatraintakeform", "MedicationWhenStartPercocet", c => c.String());
            AddColumn("dbo.brisatraintakeform", "MedicationDoseOxycontinOrMorphine", c => c.String());
            AddColumn("dbo.brisatraintakeform", "MedicationQuantityOxycontinOrMorphine", c => c.String());
            AddColumn("dbo.brisatraintakeform", "MedicationWhenStartOxycontinOrMorphine", c => c.String());
            AddColumn("dbo.brisatraintakeform", "MedicationDoseHydromorphone", c => c.String());
            AddColumn("dbo.brisatraintakeform", "MedicationQuantityHydromorphone", c => c.String());
            AddColumn("dbo.brisatraintakeform", "MedicationWhenStartHydromorphone", c => c.String());
            // MedicationOther is a single free-text column outside the triples, copied from
            // txtMedicationOther.
            AddColumn("dbo.brisatraintakeform", "MedicationOther", c => c.String());
            // WorkDesc holds the free-text work description and is derived from txtWorkDesc.
            AddColumn("dbo.brisatraintakeform", "WorkDesc", c => c.String());
            // Employment status spreads over the option columns from CurrentlyWorking to Retired,
            // plus the WorkingOther text column. Each has its own assignment in the copy, so a row
            // keeps exactly the status columns it had filled.
            AddColumn("dbo.brisatraintakeform", "CurrentlyWorking", c => c.String());
            AddColumn("dbo.brisatraintakeform", "NotEmployed", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ModifiedDuties", c => c.String());
            AddColumn("dbo.brisatraintakeform", "OnDisabilityBenefits", c => c.String());
            // Student and Retired have the shortest targets in the table. The cut still works
            // because their sources, rbStudent and rbRetired, start with a lowercase prefix
            // followed by a capital.
            AddColumn("dbo.brisatraintakeform", "Student", c => c.String());
            AddColumn("dbo.brisatraintakeform", "Retired", c => c.String());
            AddColumn("dbo.brisatraintakeform", "WorkingOther", c => c.String());
            // The physically demanding question uses the Yes, Desc, No shape. The mentally
            // demanding question below has only Yes and No columns and no text column.
            AddColumn("dbo.brisatraintakeform", "JobPhysicallyDemandingYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "JobPhysicallyDemandingDesc", c => c.String());
            AddColumn("dbo.brisatraintakeform", "JobPhysicallyDemandingNo", c => c.String());
            // JobMentallyDemandingYes and JobMentallyDemandingNo are copied from their rb sources
            // like every other option pair.
            AddColumn("dbo.brisatraintakeform", "JobMentallyDemandingYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "JobMentallyDemandingNo", c => c.String());
            // Exercise frequency is four option columns. ExerciseNeverBecauseLowBackPain and
            // ExerciseNever are separate answers and stay separate after the copy.
            AddColumn("dbo.brisatraintakeform", "ExerciseNeverBecauseLowBackPain", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ExerciseNever", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ExerciseOnceOrLessPerWeek", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ExerciseTwiceOrMorePerWeek", c => c.String());
            // GivenUpRecActivitiesBecauseOfPain comes from a txt column, so it is free text rather
            // than an option flag.
            AddColumn("dbo.brisatraintakeform", "GivenUpRecActivitiesBecauseOfPain", c => c.String());
            // The HowLong...Comfortably answers are free text copied from txt columns. Any
            // comparison of these durations has to parse the stored text first.
            AddColumn("dbo.brisatraintakeform", "HowLongSitComfortably", c => c.String());
            AddColumn("dbo.brisatraintakeform", "HowLongStandComfortably", c => c.String());
            AddColumn("dbo.brisatraintakeform", "HowLongWalkComfortably", c => c.String());
            AddColumn("dbo.brisatraintakeform", "HowLongSleepComfortably", c => c.String());
            // Each treatment tried has a Helpful and a NoBenefit option column. A row where
            // neither held a value still has both NULL after the copy.
            AddColumn("dbo.brisatraintakeform", "ChiropracticHelpful", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ChiropracticNoBenefit", c => c.String());
            AddColumn("dbo.brisatraintakeform", "PhysiotherapyHelpful", c => c.String());
            AddColumn("dbo.brisatraintakeform", "PhysiotherapyNoBenefit", c => c.String());
            AddColumn("dbo.brisatraintakeform", "MassageHelpful", c => c.String());
            AddColumn("dbo.brisatraintakeform", "MassageNoBenefit", c => c.String());
            AddColumn("dbo.brisatraintakeform", "AcupunctureHelpful", c => c.String());
            AddColumn("dbo.brisatraintakeform", "AcupunctureNoBenefit", c => c.String());
            // TriedOther is the free-text catch-all after the treatment pairs.
            AddColumn("dbo.brisatraintakeform", "TriedOther", c => c.String());
            // Investigations pair a checkbox column with a date column per test, for example
            // InvestigatedMRI with InvestigatedDateMRI. The group opens with
            // HadBackProbInvestigatedYes here and closes with HadBackProbInvestigatedNo.
            AddColumn("dbo.brisatraintakeform", "HadBackProbInvestigatedYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "InvestigatedXRay", c => c.String());
            // The date columns are plain text like every column added here. The database does not
            // check or type these dates, and ordering by them sorts as strings rather than by
            // date.
            AddColumn("dbo.brisatraintakeform", "InvestigatedDateXRay", c => c.String());
            AddColumn("dbo.brisatraintakeform", "InvestigatedCTScan", c => c.String());
            AddColumn("dbo.brisatraintakeform", "InvestigatedDateCTScan", c => c.String());
            AddColumn("dbo.brisatraintakeform", "InvestigatedMRI", c => c.String());
            AddColumn("dbo.brisatraintakeform", "InvestigatedDateMRI", c => c.String());
            AddColumn("dbo.brisatraintakeform", "InvestigatedBoneScan", c => c.String());
            AddColumn("dbo.brisatraintakeform", "InvestigatedDateBoneScan", c => c.String());
            AddColumn("dbo.brisatraintakeform", "InvestigatedEMGNerveConduction", c => c.String());
            AddColumn("dbo.brisatraintakeform", "InvestigatedDateEMGNerveConduction", c => c.String());
            // HadBackProbInvestigatedNo comes after the test pairs. Its position in this list has
            // no effect on the copy, since each column is matched by name.
            AddColumn("dbo.brisatraintakeform", "HadBackProbInvestigatedNo", c => c.String());
            // Each listed condition gets four columns in the order Yes, LimitFunctionYes,
            // LimitFunctionNo, No, and the copy list repeats that order. The order does not affect
            // the UPDATE, because every assignment reads only a source column.
            AddColumn("dbo.brisatraintakeform", "HighCholesterolYes", c => c.String());
            // HighColesterolLimitFunctionYes and its No partner spell the condition differently
            // from HighCholesterolYes and HighCholesterolNo. Each name is what the cut gives from
            // its own rb source, so the two spellings must be kept as they are or changed together
            // with their sources.
            AddColumn("dbo.brisatraintakeform", "HighColesterolLimitFunctionYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "HighColesterolLimitFunctionNo", c => c.String());
            AddColumn("dbo.brisatraintakeform", "HighCholesterolNo", c => c.String());
            // Adding a condition to this block means four AddColumn calls here, four rb sources in
            // the copy call and four DropColumn calls below. A missing source leaves its new
            // column NULL, and a missing drop leaves the old column in place.
            AddColumn("dbo.brisatraintakeform", "HighBloodPressureYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "HighBloodPressureLimitFunctionYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "HighBloodPressureLimitFunctionNo", c => c.String());
            AddColumn("dbo.brisatraintakeform", "HighBloodPressureNo", c => c.String());
            // The stroke group follows the same four-column shape as the groups above it.
            AddColumn("dbo.brisatraintakeform", "StrokeYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "StrokeLimitFunctionYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "StrokeLimitFunctionNo", c => c.String());
            AddColumn("dbo.brisatraintakeform", "StrokeNo", c => c.String());
            // CoranaryArteryDisease is matched to its source purely by text, so this spelling must
            // equal rbCoranaryArteryDisease... minus the rb.
            AddColumn("dbo.brisatraintakeform", "CoranaryArteryDiseaseYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "CoranaryArteryDiseaseLimitFunctionYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "CoranaryArteryDiseaseLimitFunctionNo", c => c.String());
            AddColumn("dbo.brisatraintakeform", "CoranaryArteryDiseaseNo", c => c.String());
            // These are among the longest column names added. The derivation has no length
            // handling of its own, so each name here is sent to the database unchanged.
            AddColumn("dbo.brisatraintakeform", "ChronicObstructivePulmonaryDiseaseYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ChronicObstructivePulmonaryDiseaseLimitFunctionYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ChronicObstructivePulmonaryDiseaseLimitFunctionNo", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ChronicObstructivePulmonaryDiseaseNo", c => c.String());
            AddColumn("dbo.brisatraintakeform", "PeripheralVascularDiseaseYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "PeripheralVascularDiseaseLimitFunctionYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "PeripheralVascularDiseaseLimitFunctionNo", c => c.String());
            AddColumn("dbo.brisatraintakeform", "PeripheralVascularDiseaseNo", c => c.String());
            // The diabetes group, like every condition group, keeps the yes/no answer and the
            // limits-function answer in separate option columns.
            AddColumn("dbo.brisatraintakeform", "DiabetesYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "DiabetesLimitFunctionYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "DiabetesLimitFunctionNo", c => c.String());
            AddColumn("dbo.brisatraintakeform", "DiabetesNo", c => c.String());
            AddColumn("dbo.brisatraintakeform", "KidneyDiseaseYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "KidneyDiseaseLimitFunctionYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "KidneyDiseaseLimitFunctionNo", c => c.String());
            AddColumn("dbo.brisatraintakeform", "KidneyDiseaseNo", c => c.String());
            AddColumn("dbo.brisatraintakeform", "LiverDiseaseYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "LiverDiseaseLimitFunctionYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "LiverDiseaseLimitFunctionNo", c => c.String());
            AddColumn("dbo.brisatraintakeform", "LiverDiseaseNo", c => c.String());
            // UlverOrStocmachDisease is kept exactly as the rb source spells it. Changing the
            // spelling in only one place breaks the name match in the UPDATE.
            AddColumn("dbo.brisatraintakeform", "UlverOrStocmachDiseaseYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "UlverOrStocmachDiseaseLimitFunctionYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "UlverOrStocmachDiseaseLimitFunctionNo", c => c.String());
            AddColumn("dbo.brisatraintakeform", "UlverOrStocmachDiseaseNo", c => c.String());
            AddColumn("dbo.brisatraintakeform", "AnaemiaOrOtherBloodDiseaseYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "AnaemiaOrOtherBloodDiseaseLimitFunctionYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "AnaemiaOrOtherBloodDiseaseLimitFunctionNo", c => c.String());
            AddColumn("dbo.brisatraintakeform", "AnaemiaOrOtherBloodDiseaseNo", c => c.String());
            AddColumn("dbo.brisatraintakeform", "CancerYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "CancerLimitFunctionYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "CancerLimitFunctionNo", c => c.String());
            AddColumn("dbo.brisatraintakeform", "CancerNo", c => c.String());
            AddColumn("dbo.brisatraintakeform", "DepressionYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "DepressionLimitFunctionYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "DepressionLimitFunctionNo", c => c.String());
            AddColumn("dbo.brisatraintakeform", "DepressionNo", c => c.String());
            // AnxietyBipoOCDOrPanicDisorder is the name as it stands in the source, and its four
            // columns follow the standard condition order.
            AddColumn("dbo.brisatraintakeform", "AnxietyBipoOCDOrPanicDisorderYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "AnxietyBipoOCDOrPanicDisorderLimitFunctionYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "AnxietyBipoOCDOrPanicDisorderLimitFunctionNo", c => c.String());
            AddColumn("dbo.brisatraintakeform", "AnxietyBipoOCDOrPanicDisorderNo", c => c.String());
            AddColumn("dbo.brisatraintakeform", "OsteoarthritisYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "OsteoarthritisLimitFunctionYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "OsteoarthritisLimitFunctionNo", c => c.String());
            AddColumn("dbo.brisatraintakeform", "OsteoarthritisNo", c => c.String());
            AddColumn("dbo.brisatraintakeform", "RheumatoidArthritisYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "RheumatoidArthritisLimitFunctionYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "RheumatoidArthritisLimitFunctionNo", c => c.String());
            AddColumn("dbo.brisatraintakeform", "RheumatoidArthritisNo", c => c.String());
            // InflammatoryBowelDisease is one of the last condition groups, still in the
            // four-column order.
            AddColumn("dbo.brisatraintakeform", "InflammatoryBowelDiseaseYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "InflammatoryBowelDiseaseLimitFunctionYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "InflammatoryBowelDiseaseLimitFunctionNo", c => c.String());
            AddColumn("dbo.brisatraintakeform", "InflammatoryBowelDiseaseNo", c => c.String());
            AddColumn("dbo.brisatraintakeform", "PsoriasisYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "PsoriasisLimitFunctionYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "PsoriasisLimitFunctionNo", c => c.String());
            AddColumn("dbo.brisatraintakeform", "PsoriasisNo", c => c.String());
            // TreatedOther is the free-text field after the condition groups.
            AddColumn("dbo.brisatraintakeform", "TreatedOther", c => c.String());
            // Medications is a single free-text column copied from txtMedications. It is separate
            // from the per-medication Dose, Quantity and WhenStart triples above.
            AddColumn("dbo.brisatraintakeform", "Medications", c => c.String());
            // SurgicalProcedures is free text copied from txtSurgicalProcedures.
            AddColumn("dbo.brisatraintakeform", "SurgicalProcedures", c => c.String());
            // The allergies triple uses Yes, Describe and No, like the previous-history triple.
            AddColumn("dbo.brisatraintakeform", "AllergiesYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "AllergiesDescribe", c => c.String());
            AddColumn("dbo.brisatraintakeform", "AllergiesNo", c => c.String());
            // Smoking uses Yes, HowMuch and No. SmokeHowMuch is free text, so any amount stored
            // there is not numeric.
            AddColumn("dbo.brisatraintakeform", "SmokeYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "SmokeHowMuch", c => c.String());
            AddColumn("dbo.brisatraintakeform", "SmokeNo", c => c.String());
            // Each expected-result question has six option columns: NotLikely, SlightlyLikely,
            // SomewhatLikely, VeryLikely, ExtremelyLikely and NA. Relief comes first, then house
            // or yard activities, sleep, usual job, exercise and preventing disability.
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedReliefNotLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedReliefSlightlyLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedReliefSomewhatLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedReliefVeryLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedReliefExtremelyLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedReliefNA", c => c.String());
            // The house-or-yard group repeats the six-option pattern. Its names are derived from
            // rbResultsExpectedHouseOrYardActivities... sources.
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedHouseOrYardActivitiesNotLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedHouseOrYardActivitiesSlightlyLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedHouseOrYardActivitiesSomewhatLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedHouseOrYardActivitiesVeryLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedHouseOrYardActivitiesExtremelyLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedHouseOrYardActivitiesNA", c => c.String());
            // The sleep group uses SleepComfy in its names, exactly as its sources do.
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedSleepComfyNotLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedSleepComfySlightlyLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedSleepComfySomewhatLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedSleepComfyVeryLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedSleepComfyExtremelyLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedSleepComfyNA", c => c.String());
            // The usual-job group, again six option columns with NA last.
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedUsualJobNotLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedUsualJobSlightlyLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedUsualJobSomewhatLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedUsualJobVeryLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedUsualJobExtremelyLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedUsualJobNA", c => c.String());
            // The exercise expectation group is separate from the exercise-frequency columns added
            // earlier, although both names start with Exercise-related words.
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedExerciseNotLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedExerciseSlightlyLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedExerciseSomewhatLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedExerciseVeryLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedExerciseExtremelyLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedExerciseNA", c => c.String());
            // PreventDisability is the last expected-result group.
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedPreventDisabilityNotLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedPreventDisabilitySlightlyLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedPreventDisabilitySomewhatLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedPreventDisabilityVeryLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedPreventDisabilityExtremelyLikely", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ResultsExpectedPreventDisabilityNA", c => c.String());
            // The ODI sections that follow each have six option columns, ordered from least to
            // most affected as their names read. ODIPainIntesity... keeps the spelling of its rb
            // sources.
            AddColumn("dbo.brisatraintakeform", "ODIPainIntesityNone", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODIPainIntesityVeryMild", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODIPainIntesityModerate", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODIPainIntesityFairlySevere", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODIPainIntesityVerySevere", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODIPainIntesityWorst", c => c.String());
            // Personal care options, from Normal to Absent, each copied from its own rb column.
            AddColumn("dbo.brisatraintakeform", "ODIPersonalCareNormal", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODIPersonalCareVeryPainful", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODIPersonalCarePainfulSlowAndCareful", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODIPersonalCareNeedLittleHelp", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODIPersonalCareNeedHelpMostly", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODIPersonalCareAbsent", c => c.String());
            // ODILifing... is spelled as the source spells it, and the cut reproduces it exactly.
            AddColumn("dbo.brisatraintakeform", "ODILifingYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODILifingYesWithExtraPain", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODILifingOnlyConvenientlyPositioned", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODILifingOnlyLightConvenientlyPositioned", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODILifingOnlyVeryLight", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODILifingNo", c => c.String());
            // Walking options run from NoPain to NoneOnlyCrawl. The distance limits are part of
            // the column names, not stored values.
            AddColumn("dbo.brisatraintakeform", "ODIWalkingNoPain", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODIWalkingOneOrLessMiles", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODIWalkingHalfOrLessMiles", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODIWalkingQuarterOrLessMiles", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODIWalkingOnlyWithStickOrCrutches", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODIWalkingNoneOnlyCrawl", c => c.String());
            // Sitting options. ODISittingYesThirtyMinutesOrLess carries Yes inside its name, which
            // comes straight from its source.
            AddColumn("dbo.brisatraintakeform", "ODISittingYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODISittingOnlyFaveChair", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODISittingOneHourOrLess", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODISittingYesThirtyMinutesOrLess", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODISittingTenMinutesOrLess", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODISittingNone", c => c.String());
            // Standing options use the same six-step pattern as sitting.
            AddColumn("dbo.brisatraintakeform", "ODIStandingYes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODIStandingWithExtraPain", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODIStandingOneHourOrLess", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODIStandingThirtyMinutesOrLess", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODIStandingTenMinutesOrLess", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODIStandingNone", c => c.String());
            // ODISleepOccasionallyDistrubed is spelled as in its source. The match is by exact
            // text, so the spelling must not be changed here alone.
            AddColumn("dbo.brisatraintakeform", "ODISleepNeverDisturbed", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODISleepOccasionallyDistrubed", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODISleepLessThanSixHours", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODISleepLessThanFourHours", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODISleepLessThanTwoHours", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODISleepNone", c => c.String());
            // The SexLife columns sit between the ODI sections but carry no ODI prefix in their
            // names. A search for ODI-prefixed columns misses them.
            AddColumn("dbo.brisatraintakeform", "SexLifeNormal", c => c.String());
            AddColumn("dbo.brisatraintakeform", "SexLifeNormalWithExtraPain", c => c.String());
            AddColumn("dbo.brisatraintakeform", "SexLifeNormalButVeryPainful", c => c.String());
            AddColumn("dbo.brisatraintakeform", "SexLifeSeverelyRestrictedByPain", c => c.String());
            AddColumn("dbo.brisatraintakeform", "SexLifeNearlyAbsent", c => c.String());
            AddColumn("dbo.brisatraintakeform", "SexLifeNone", c => c.String());
            // Social life options. Like every section here, they are copied one column per option.
            AddColumn("dbo.brisatraintakeform", "ODISocialNormal", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODISocialButIncreasesPain", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODISocialNoSignificantEffect", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODISocialRestricted", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODISocialRestrictedToHome", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODISocialNone", c => c.String());
            // Travel options. ODITravelOverTwoHoursManagable keeps its source spelling.
            AddColumn("dbo.brisatraintakeform", "ODITravelAnywhere", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODITravelAnywhereWithExtraPain", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODITravelOverTwoHoursManagable", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODITravelLessThanOneHour", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODITravelLessThanThirtyMinutes", c => c.String());
            AddColumn("dbo.brisatraintakeform", "ODITravelNone", c => c.String());
            // Agreement questions come as Agree and Disagree column pairs, with no neutral option
            // column.
            AddColumn("dbo.brisatraintakeform", "BackPainSpreadToLegsAgree", c => c.String());
            AddColumn("dbo.brisatraintakeform", "BackPainSpreadToLegsDisagree", c => c.String());
            AddColumn("dbo.brisatraintakeform", "PainInShoulderOrNeckAgree", c => c.String());
            AddColumn("dbo.brisatraintakeform", "PainInShoulderOrNeckDisagree", c => c.String());
            AddColumn("dbo.brisatraintakeform", "OnlyWalkedShortDistAgree", c => c.String());
            AddColumn("dbo.brisatraintakeform", "OnlyWalkedShortDistDisagree", c => c.String());
            AddColumn("dbo.brisatraintakeform", "DressedSlowlyAgree", c => c.String());
            AddColumn("dbo.brisatraintakeform", "DressedSlowlyDisagree", c => c.String());
            // NotSafeToBePhysicallyActive follows the same Agree and Disagree pair.
            AddColumn("dbo.brisatraintakeform", "NotSafeToBePhysicallyActiveAgree", c => c.String());
            AddColumn("dbo.brisatraintakeform", "NotSafeToBePhysicallyActiveDisagree", c => c.String());
            AddColumn("dbo.brisatraintakeform", "WorriedThoughtsAgree", c => c.String());
            AddColumn("dbo.brisatraintakeform", "WorriedThoughtsDisagree", c => c.String());
            AddColumn("dbo.brisatraintakeform", "NeverGetBetterAgree", c => c.String());
            AddColumn("dbo.brisatraintakeform", "NeverGetBetterDisagree", c => c.String());
            AddColumn("dbo.brisatraintakeform", "StoppedEnjoyingAgree", c => c.String());
            AddColumn("dbo.brisatraintakeform", "StoppedEnjoyingDisagree", c => c.String());
            // The bothersome question has five options and, unlike the expected-result groups, no
            // NA column.
            AddColumn("dbo.brisatraintakeform", "BothersomeNotAtAll", c => c.String());
            AddColumn("dbo.brisatraintakeform", "BothersomeSlightly", c => c.String());
            AddColumn("dbo.brisatraintakeform", "BothersomeModerately", c => c.String());
            AddColumn("dbo.brisatraintakeform", "BothersomeVeryMuch", c => c.String());
            AddColumn("dbo.brisatraintakeform", "BothersomeExtremely", c => c.String());
            // FaxRecipientName and FaxNumber are free text copied from txt columns.
            AddColumn("dbo.brisatraintakeform", "FaxRecipientName", c => c.String());
            AddColumn("dbo.brisatraintakeform", "FaxNumber", c => c.String());
            // NewCategory is copied from txtNewCategory, the last name in the copy list.
            AddColumn("dbo.brisatraintakeform", "NewCategory", c => c.String());
            // PhoneNumber has no txt or other source in the copy list, so every existing row holds
            // NULL here after the migration.
            AddColumn("dbo.brisatraintakeform", "PhoneNumber", c => c.String());
            // Address likewise has no source in the copy list and starts out NULL for existing
            // rows.
            AddColumn("dbo.brisatraintakeform", "Address", c => c.String());
            // The copy must come after all the AddColumn calls, because the UPDATE writes into the
            // new columns. It must come before the DropColumn calls, because it reads the old
            // ones. Entity Framework runs the recorded operations in call order, so moving this
            // call makes the UPDATE fail or read columns that are already gone.
            CopyIntoPlainlyNamedColumns(
                "rbWorstPainBack", "rbWorstPainLeg", "rbWorstPainEqual", "rbWorstPainStopEverYes", "rbWorstPainStopEverNo",
                "rbBackProbStartInury", "rbBackProbStartAccident", "rbBackProbStartNoSpecificCause",
                "rbPrevHistOfBackProbYes", "txtPrevHistOfBackProbDescribe", "rbPrevHistOfBackProbNo",
                "rbHadSurgeryForBackProbYes", "txtHadSurgeryForBackProbDescribe", "rbHadSurgeryForBackProbNo",
                "rbHowLongCurrentEpLessThan6weeks", "rbHowLongCurrentEp6to12weeks", "rbHowLongCurrentEp3to6months",
                "rbHowLongCurrentEp6to12months", "rbHowLongCurrentEpGreaterThan12months", "rbHowLongCurrentEpNA",
                "cbCurrentlyInvolvedInLegalAction", "cbCurrentlyInvolvedInInsuranceClaim",
                "cbCurrentlyInvolvedInWorersCompensation", "cbCurrentlyInvolvedInNoClaim",
                "selBackPainAtBest", "selBackPainAtWorst", "selLegPainAtBest", "selLegPainAtWorst",
                "selLowBackPain", "selLegPain", "selNumbLegOrFoot", "selWeaknessInLegOrFoot",
                "rbPainIsImproving", "rbPainIsStayingTheSame", "rbPainIsGettingWorse",
                "txtMakesSymptomsWorse", "txtMakesSymptomsBetter",
                "rbBladderChangesYes", "txtBladderChanges", "rbBladderChangesNo",
                "txtMedicationDoseTylenolOrOtherOTC", "txtMedicationQuantityTylenolOrOtherOTC", "txtMedicationWhenStartTylenolOrOtherOTC",
                "txtMedicationDosePrescriptionAntiInflammatory", "txtMedicationQuantityPrescriptionAntiInflammatory",
                "txtMedicationWhenStartPrescriptionAntiInflammatory",
                "txtMedicationDoseTylenol3Or4", "txtMedicationQuantityTylenol3Or4", "txtMedicationWhenStartTylenol3Or4",
                "txtMedicationDosePercocet", "txtMedicationQuantityPercocet", "txtMedicationWhenStartPercocet",
                "txtMedicationDoseOxycontinOrMorphine", "txtMedicationQuantityOxycontinOrMorphine", "txtMedicationWhenStartOxycontinOrMorphine",
                "txtMedicationDoseHydromorphone", "txtMedicationQuantityHydromorphone", "txtMedicationWhenStartHydromorphone",
                "txtMedicationOther", "txtWorkDesc", "rbCurrentlyWorking", "rbNotEmployed", "rbModifiedDuties",
                "rbOnDisabilityBenefits", "rbStudent", "rbRetired", "txtWorkingOther",
                "rbJobPhysicallyDemandingYes", "txtJobPhysicallyDemandingDesc", "rbJobPhysicallyDemandingNo",
                "rbJobMentallyDemandingYes", "rbJobMentallyDemandingNo",
                "rbExerciseNeverBecauseLowBackPain", "rbExerciseNever", "rbExerciseOnceOrLessPerWeek", "rbExerciseTwiceOrMorePerWeek",
                "txtGivenUpRecActivitiesBecauseOfPain", "txtHowLongSitComfortably", "txtHowLongStandComfortably",
                "txtHowLongWalkComfortably", "txtHowLongSleepComfortably",
                "rbChiropracticHelpful", "rbChiropracticNoBenefit", "rbPhysiotherapyHelpful", "rbPhysiotherapyNoBenefit",
                "rbMassageHelpful", "rbMassageNoBenefit", "rbAcupunctureHelpful", "rbAcupunctureNoBenefit", "txtTriedOther",
                "rbHadBackProbInvestigatedYes", "cbInvestigatedXRay", "txtInvestigatedDateXRay",
                "cbInvestigatedCTScan", "txtInvestigatedDateCTScan", "cbInvestigatedMRI", "txtInvestigatedDateMRI",
                "cbInvestigatedBoneScan", "txtInvestigatedDateBoneScan",
                "cbInvestigatedEMGNerveConduction", "txtInvestigatedDateEMGNerveConduction", "rbHadBackProbInvestigatedNo",
                "rbHighCholesterolYes", "rbHighColesterolLimitFunctionYes", "rbHighColesterolLimitFunctionNo", "rbHighCholesterolNo",
                "rbHighBloodPressureYes", "rbHighBloodPressureLimitFunctionYes", "rbHighBloodPressureLimitFunctionNo", "rbHighBloodPressureNo",
                "rbStrokeYes", "rbStrokeLimitFunctionYes", "rbStrokeLimitFunctionNo", "rbStrokeNo",
                "rbCoranaryArteryDiseaseYes", "rbCoranaryArteryDiseaseLimitFunctionYes",
                "rbCoranaryArteryDiseaseLimitFunctionNo", "rbCoranaryArteryDiseaseNo",
                "rbChronicObstructivePulmonaryDiseaseYes", "rbChronicObstructivePulmonaryDiseaseLimitFunctionYes",
                "rbChronicObstructivePulmonaryDiseaseLimitFunctionNo", "rbChronicObstructivePulmonaryDiseaseNo",
                "rbPeripheralVascularDiseaseYes", "rbPeripheralVascularDiseaseLimitFunctionYes",
                "rbPeripheralVascularDiseaseLimitFunctionNo", "rbPeripheralVascularDiseaseNo",
                "rbDiabetesYes", "rbDiabetesLimitFunctionYes", "rbDiabetesLimitFunctionNo", "rbDiabetesNo",
                "rbKidneyDiseaseYes", "rbKidneyDiseaseLimitFunctionYes", "rbKidneyDiseaseLimitFunctionNo", "rbKidneyDiseaseNo",
                "rbLiverDiseaseYes", "rbLiverDiseaseLimitFunctionYes", "rbLiverDiseaseLimitFunctionNo", "rbLiverDiseaseNo",
                "rbUlverOrStocmachDiseaseYes", "rbUlverOrStocmachDiseaseLimitFunctionYes",
                "rbUlverOrStocmachDiseaseLimitFunctionNo", "rbUlverOrStocmachDiseaseNo",
                "rbAnaemiaOrOtherBloodDiseaseYes", "rbAnaemiaOrOtherBloodDiseaseLimitFunctionYes",
                "rbAnaemiaOrOtherBloodDiseaseLimitFunctionNo", "rbAnaemiaOrOtherBloodDiseaseNo",
                "rbCancerYes", "rbCancerLimitFunctionYes", "rbCancerLimitFunctionNo", "rbCancerNo",
                "rbDepressionYes", "rbDepressionLimitFunctionYes", "rbDepressionLimitFunctionNo", "rbDepressionNo",
                "rbAnxietyBipoOCDOrPanicDisorderYes", "rbAnxietyBipoOCDOrPanicDisorderLimitFunctionYes",
                "rbAnxietyBipoOCDOrPanicDisorderLimitFunctionNo", "rbAnxietyBipoOCDOrPanicDisorderNo",
                "rbOsteoarthritisYes", "rbOsteoarthritisLimitFunctionYes", "rbOsteoarthritisLimitFunctionNo", "rbOsteoarthritisNo",
                "rbRheumatoidArthritisYes", "rbRheumatoidArthritisLimitFunctionYes",
                "rbRheumatoidArthritisLimitFunctionNo", "rbRheumatoidArthritisNo",
                "rbInflammatoryBowelDiseaseYes", "rbInflammatoryBowelDiseaseLimitFunctionYes",
                "rbInflammatoryBowelDiseaseLimitFunctionNo", "rbInflammatoryBowelDiseaseNo",
                "rbPsoriasisYes", "rbPsoriasisLimitFunctionYes", "rbPsoriasisLimitFunctionNo", "rbPsoriasisNo",
                "txtTreatedOther", "txtMedications", "txtSurgicalProcedures",
                "rbAllergiesYes", "txtAllergiesDescribe", "rbAllergiesNo", "rbSmokeYes", "txtSmokeHowMuch", "rbSmokeNo",
                "rbResultsExpectedReliefNotLikely", "rbResultsExpectedReliefSlightlyLikely", "rbResultsExpectedReliefSomewhatLikely",
                "rbResultsExpectedReliefVeryLikely", "rbResultsExpectedReliefExtremelyLikely", "rbResultsExpectedReliefNA",
                "rbResultsExpectedHouseOrYardActivitiesNotLikely", "rbResultsExpectedHouseOrYardActivitiesSlightlyLikely",
                "rbResultsExpectedHouseOrYardActivitiesSomewhatLikely", "rbResultsExpectedHouseOrYardActivitiesVeryLikely",
                "rbResultsExpectedHouseOrYardActivitiesExtremelyLikely", "rbResultsExpectedHouseOrYardActivitiesNA",
                "rbResultsExpectedSleepComfyNotLikely", "rbResultsExpectedSleepComfySlightlyLikely", "rbResultsExpectedSleepComfySomewhatLikely",
                "rbResultsExpectedSleepComfyVeryLikely", "rbResultsExpectedSleepComfyExtremelyLikely", "rbResultsExpectedSleepComfyNA",
                "rbResultsExpectedUsualJobNotLikely", "rbResultsExpectedUsualJobSlightlyLikely", "rbResultsExpectedUsualJobSomewhatLikely",
                "rbResultsExpectedUsualJobVeryLikely", "rbResultsExpectedUsualJobExtremelyLikely", "rbResultsExpectedUsualJobNA",
                "rbResultsExpectedExerciseNotLikely", "rbResultsExpectedExerciseSlightlyLikely", "rbResultsExpectedExerciseSomewhatLikely",
                "rbResultsExpectedExerciseVeryLikely", "rbResultsExpectedExerciseExtremelyLikely", "rbResultsExpectedExerciseNA",
                "rbResultsExpectedPreventDisabilityNotLikely", "rbResultsExpectedPreventDisabilitySlightlyLikely",
                "rbResultsExpectedPreventDisabilitySomewhatLikely", "rbResultsExpectedPreventDisabilityVeryLikely",
                "rbResultsExpectedPreventDisabilityExtremelyLikely", "rbResultsExpectedPreventDisabilityNA",
                "rbODIPainIntesityNone", "rbODIPainIntesityVeryMild", "rbODIPainIntesityModerate",
                "rbODIPainIntesityFairlySevere", "rbODIPainIntesityVerySevere", "rbODIPainIntesityWorst",
                "rbODIPersonalCareNormal", "rbODIPersonalCareVeryPainful", "rbODIPersonalCarePainfulSlowAndCareful",
                "rbODIPersonalCareNeedLittleHelp", "rbODIPersonalCareNeedHelpMostly", "rbODIPersonalCareAbsent",
                "rbODILifingYes", "rbODILifingYesWithExtraPain", "rbODILifingOnlyConvenientlyPositioned",
                "rbODILifingOnlyLightConvenientlyPositioned", "rbODILifingOnlyVeryLight", "rbODILifingNo",
                "rbODIWalkingNoPain", "rbODIWalkingOneOrLessMiles", "rbODIWalkingHalfOrLessMiles",
                "rbODIWalkingQuarterOrLessMiles", "rbODIWalkingOnlyWithStickOrCrutches", "rbODIWalkingNoneOnlyCrawl",
                "rbODISittingYes", "rbODISittingOnlyFaveChair", "rbODISittingOneHourOrLess",
                "rbODISittingYesThirtyMinutesOrLess", "rbODISittingTenMinutesOrLess", "rbODISittingNone",
                "rbODIStandingYes", "rbODIStandingWithExtraPain", "rbODIStandingOneHourOrLess",
                "rbODIStandingThirtyMinutesOrLess", "rbODIStandingTenMinutesOrLess", "rbODIStandingNone",
                "rbODISleepNeverDisturbed", "rbODISleepOccasionallyDistrubed", "rbODISleepLessThanSixHours",
                "rbODISleepLessThanFourHours", "rbODISleepLessThanTwoHours", "rbODISleepNone",
                "rbSexLifeNormal", "rbSexLifeNormalWithExtraPain", "rbSexLifeNormalButVeryPainful",
                "rbSexLifeSeverelyRestrictedByPain", "rbSexLifeNearlyAbsent", "rbSexLifeNone",
                "rbODISocialNormal", "rbODISocialButIncreasesPain", "rbODISocialNoSignificantEffect",
                "rbODISocialRestricted", "rbODISocialRestrictedToHome", "rbODISocialNone",
                "rbODITravelAnywhere", "rbODITravelAnywhereWithExtraPain", "rbODITravelOverTwoHoursManagable",
                "rbODITravelLessThanOneHour", "rbODITravelLessThanThirtyMinutes", "rbODITravelNone",
                "rbBackPainSpreadToLegsAgree", "rbBackPainSpreadToLegsDisagree", "rbPainInShoulderOrNeckAgree", "rbPainInShoulderOrNeckDisagree",
                "rbOnlyWalkedShortDistAgree", "rbOnlyWalkedShortDistDisagree", "rbDressedSlowlyAgree", "rbDressedSlowlyDisagree",
                "rbNotSafeToBePhysicallyActiveAgree", "rbNotSafeToBePhysicallyActiveDisagree",
                "rbWorriedThoughtsAgree", "rbWorriedThoughtsDisagree", "rbNeverGetBetterAgree", "rbNeverGetBetterDisagree",
                "rbStoppedEnjoyingAgree", "rbStoppedEnjoyingDisagree",
                "rbBothersomeNotAtAll", "rbBothersomeSlightly", "rbBothersomeModerately", "rbBothersomeVeryMuch", "rbBothersomeExtremely",
                "txtFaxRecipientName", "txtFaxNumber", "txtNewCategory");
            // Dropping starts only after the UPDATE has been recorded. DropColumn removes a column
            // together with its data, so any name dropped here that is absent from the copy list
            // loses its values for good.
            DropColumn("dbo.brisatraintakeform", "rbWorstPainBack");
            DropColumn("dbo.brisatraintakeform", "rbWorstPainLeg");
            DropColumn("dbo.brisatraintakeform", "rbWorstPainEqual");
            DropColumn("dbo.brisatraintakeform", "rbWorstPainStopEverYes");
            DropColumn("dbo.brisatraintakeform", "rbWorstPainStopEverNo");
            DropColumn("dbo.brisatraintakeform", "rbBackProbStartInury");
            DropColumn("dbo.brisatraintakeform", "rbBackProbStartAccident");
            DropColumn("dbo.brisatraintakeform", "rbBackProbStartNoSpecificCause");
            // rbPrevHistOfBackProbYes is dropped with its partners. Its value now lives in
            // PrevHistOfBackProbYes.
            DropColumn("dbo.brisatraintakeform", "rbPrevHistOfBackProbYes");
            // Old columns prefixed txt held free text and those prefixed rb held radio choices.
            // Their contents were copied into the new columns above.
            DropColumn("dbo.brisatraintakeform", "txtPrevHistOfBackProbDescribe");
            // The drops follow the same grouping as the AddColumn calls and the copy list. Keeping
            // the three lists in the same order makes it easier to check them against each other
            // when one changes.
            DropColumn("dbo.brisatraintakeform", "rbPrevHistOfBackProbNo");
            DropColumn("dbo.brisatraintakeform", "rbHadSurgeryForBackProbYes");
            DropColumn("dbo.brisatraintakeform", "txtHadSurgeryForBackProbDescribe");
            DropColumn("dbo.brisatraintakeform", "rbHadSurgeryForBackProbNo");
            // The episode-length options are dropped together. Their values are now in the
            // HowLongCurrentEp... columns.
            DropColumn("dbo.brisatraintakeform", "rbHowLongCurrentEpLessThan6weeks");
            DropColumn("dbo.brisatraintakeform", "rbHowLongCurrentEp6to12weeks");
            DropColumn("dbo.brisatraintakeform", "rbHowLongCurrentEp3to6months");
            DropColumn("dbo.brisatraintakeform", "rbHowLongCurrentEp6to12months");
            DropColumn("dbo.brisatraintakeform", "rbHowLongCurrentEpGreaterThan12months");
            DropColumn("dbo.brisatraintakeform", "rbHowLongCurrentEpNA");
            // Old columns prefixed cb held checkbox values, and their data was copied above.
            DropColumn("dbo.brisatraintakeform", "cbCurrentlyInvolvedInLegalAction");
            // The claim checkbox columns are removed one at a time. Each drop is independent of
            // the others.
            DropColumn("dbo.brisatraintakeform", "cbCurrentlyInvolvedInInsuranceClaim");
            DropColumn("dbo.brisatraintakeform", "cbCurrentlyInvolvedInWorersCompensation");
            DropColumn("dbo.brisatraintakeform", "cbCurrentlyInvolvedInNoClaim");
            // Old columns prefixed sel held select-list ratings. Those values were carried into
            // the new rating columns above.
            DropColumn("dbo.brisatraintakeform", "selBackPainAtBest");
            // After these sel drops, the text rating columns added above are the only copy of the
            // pain scores.
            DropColumn("dbo.brisatraintakeform", "selBackPainAtWorst");
            DropColumn("dbo.brisatraintakeform", "selLegPainAtBest");
            DropColumn("dbo.brisatraintakeform", "selLegPainAtWorst");
            DropColumn("dbo.brisatraintakeform", "selLowBackPain");
            DropColumn("dbo.brisatraintakeform", "selLegPain");
            DropColumn("dbo.brisatraintakeform", "selNumbLegOrFoot");
            DropColumn("dbo.brisatraintakeform", "selWeaknessInLegOrFoot");
            // The pain-trend options go next. Their values now live in PainIsImproving,
            // PainIsStayingTheSame and PainIsGettingWorse.
            DropColumn("dbo.brisatraintakeform", "rbPainIsImproving");
            DropColumn("dbo.brisatraintakeform", "rbPainIsStayingTheSame");
            DropColumn("dbo.brisatraintakeform", "rbPainIsGettingWorse");
            DropColumn("dbo.brisatraintakeform", "txtMakesSymptomsWorse");
            DropColumn("dbo.brisatraintakeform", "txtMakesSymptomsBetter");
            DropColumn("dbo.brisatraintakeform", "rbBladderChangesYes");
            DropColumn("dbo.brisatraintakeform", "txtBladderChanges");
            DropColumn("dbo.brisatraintakeform", "rbBladderChangesNo");
            // The medication triples are dropped in the order they were added and copied. A
            // medication added or removed later has to change in all three places.
            DropColumn("dbo.brisatraintakeform", "txtMedicationDoseTylenolOrOtherOTC");
            DropColumn("dbo.brisatraintakeform", "txtMedicationQuantityTylenolOrOtherOTC");
            DropColumn("dbo.brisatraintakeform", "txtMedicationWhenStartTylenolOrOtherOTC");
            DropColumn("dbo.brisatraintakeform", "txtMedicationDosePrescriptionAntiInflammatory");
            DropColumn("dbo.brisatraintakeform", "txtMedicationQuantityPrescriptionAntiInflammatory");
            DropColumn("dbo.brisatraintakeform", "txtMedicationWhenStartPrescriptionAntiInflammatory");
            DropColumn("dbo.brisatraintakeform", "txtMedicationDoseTylenol3Or4");
            DropColumn("dbo.brisatraintakeform", "txtMedicationQuantityTylenol3Or4");
            DropColumn("dbo.brisatraintakeform", "txtMedicationWhenStartTylenol3Or4");
            DropColumn("dbo.brisatraintakeform", "txtMedicationDosePercocet");
            DropColumn("dbo.brisatraintakeform", "txtMedicationQuantityPercocet");
            DropColumn("dbo.brisatraintakeform", "txtMedicationWhenStartPercocet");
            DropColumn("dbo.brisatraintakeform", "txtMedicationDoseOxycontinOrMorphine");
            DropColumn("dbo.brisatraintakeform", "txtMedicationQuantityOxycontinOrMorphine");
            DropColumn("dbo.brisatraintakeform", "txtMedicationWhenStartOxycontinOrMorphine");
            DropColumn("dbo.brisatraintakeform", "txtMedicationDoseHydromorphone");
            DropColumn("dbo.brisatraintakeform", "txtMedicationQuantityHydromorphone");
            DropColumn("dbo.brisatraintakeform", "txtMedicationWhenStartHydromorphone");
            DropColumn("dbo.brisatraintakeform", "txtMedicationOther");
            // txtWorkDesc and the employment-status columns after it end the work section.
            // WorkDesc and its partners now hold that data.
            DropColumn("dbo.brisatraintakeform", "txtWorkDesc");
            DropColumn("dbo.brisatraintakeform", "rbCurrentlyWorking");
            DropColumn("dbo.brisatraintakeform", "rbNotEmployed");
            DropColumn("dbo.brisatraintakeform", "rbModifiedDuties");
            DropColumn("dbo.brisatraintakeform", "rbOnDisabilityBenefits");
            DropColumn("dbo.brisatraintakeform", "rbStudent");
            DropColumn("dbo.brisatraintakeform", "rbRetired");
            DropColumn("dbo.brisatraintakeform", "txtWorkingOther");
            DropColumn("dbo.brisatraintakeform", "rbJobPhysicallyDemandingYes");
            DropColumn("dbo.brisatraintakeform", "txtJobPhysicallyDemandingDesc");
            DropColumn("dbo.brisatraintakeform", "rbJobPhysicallyDemandingNo");
            DropColumn("dbo.brisatraintakeform", "rbJobMentallyDemandingYes");
            DropColumn("dbo.brisatraintakeform", "rbJobMentallyDemandingNo");
            // The exercise-frequency options are dropped as a group of four.
            DropColumn("dbo.brisatraintakeform", "rbExerciseNeverBecauseLowBackPain");
            DropColumn("dbo.brisatraintakeform", "rbExerciseNever");
            DropColumn("dbo.brisatraintakeform", "rbExerciseOnceOrLessPerWeek");
            DropColumn("dbo.brisatraintakeform", "rbExerciseTwiceOrMorePerWeek");
            DropColumn("dbo.brisatraintakeform", "txtGivenUpRecActivitiesBecauseOfPain");
            DropColumn("dbo.brisatraintakeform", "txtHowLongSitComfortably");
            DropColumn("dbo.brisatraintakeform", "txtHowLongStandComfortably");
            DropColumn("dbo.brisatraintakeform", "txtHowLongWalkComfortably");
            DropColumn("dbo.brisatraintakeform", "txtHowLongSleepComfortably");
            // The treatment Helpful and NoBenefit pairs are dropped two at a time.
            DropColumn("dbo.brisatraintakeform", "rbChiropracticHelpful");
            DropColumn("dbo.brisatraintakeform", "rbChiropracticNoBenefit");
            DropColumn("dbo.brisatraintakeform", "rbPhysiotherapyHelpful");
            DropColumn("dbo.brisatraintakeform", "rbPhysiotherapyNoBenefit");
            DropColumn("dbo.brisatraintakeform", "rbMassageHelpful");
            DropColumn("dbo.brisatraintakeform", "rbMassageNoBenefit");
            DropColumn("dbo.brisatraintakeform", "rbAcupunctureHelpful");
            DropColumn("dbo.brisatraintakeform", "rbAcupunctureNoBenefit");
            DropColumn("dbo.brisatraintakeform", "txtTriedOther");
            // The investigation checkboxes and their date columns are dropped in pairs, matching
            // the pairs copied above.
            DropColumn("dbo.brisatraintakeform", "rbHadBackProbInvestigatedYes");
            DropColumn("dbo.brisatraintakeform", "cbInvestigatedXRay");
            DropColumn("dbo.brisatraintakeform", "txtInvestigatedDateXRay");
            DropColumn("dbo.brisatraintakeform", "cbInvestigatedCTScan");
            DropColumn("dbo.brisatraintakeform", "txtInvestigatedDateCTScan");
            DropColumn("dbo.brisatraintakeform", "cbInvestigatedMRI");
            DropColumn("dbo.brisatraintakeform", "txtInvestigatedDateMRI");
            DropColumn("dbo.brisatraintakeform", "cbInvestigatedBoneScan");
            DropColumn("dbo.brisatraintakeform", "txtInvestigatedDateBoneScan");
            DropColumn("dbo.brisatraintakeform", "cbInvestigatedEMGNerveConduction");
            DropColumn("dbo.brisatraintakeform", "txtInvestigatedDateEMGNerveConduction");
            DropColumn("dbo.brisatraintakeform", "rbHadBackProbInvestigatedNo");
            // The condition columns go four at a time, mirroring the Yes, LimitFunctionYes,
            // LimitFunctionNo, No order of the AddColumn block.
            DropColumn("dbo.brisatraintakeform", "rbHighCholesterolYes");
            DropColumn("dbo.brisatraintakeform", "rbHighColesterolLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbHighColesterolLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbHighCholesterolNo");
            DropColumn("dbo.brisatraintakeform", "rbHighBloodPressureYes");
            DropColumn("dbo.brisatraintakeform", "rbHighBloodPressureLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbHighBloodPressureLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbHighBloodPressureNo");
            DropColumn("dbo.brisatraintakeform", "rbStrokeYes");
            DropColumn("dbo.brisatraintakeform", "rbStrokeLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbStrokeLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbStrokeNo");
            DropColumn("dbo.brisatraintakeform", "rbCoranaryArteryDiseaseYes");
            DropColumn("dbo.brisatraintakeform", "rbCoranaryArteryDiseaseLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbCoranaryArteryDiseaseLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbCoranaryArteryDiseaseNo");
            DropColumn("dbo.brisatraintakeform", "rbChronicObstructivePulmonaryDiseaseYes");
            DropColumn("dbo.brisatraintakeform", "rbChronicObstructivePulmonaryDiseaseLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbChronicObstructivePulmonaryDiseaseLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbChronicObstructivePulmonaryDiseaseNo");
            DropColumn("dbo.brisatraintakeform", "rbPeripheralVascularDiseaseYes");
            DropColumn("dbo.brisatraintakeform", "rbPeripheralVascularDiseaseLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbPeripheralVascularDiseaseLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbPeripheralVascularDiseaseNo");
            DropColumn("dbo.brisatraintakeform", "rbDiabetesYes");
            DropColumn("dbo.brisatraintakeform", "rbDiabetesLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbDiabetesLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbDiabetesNo");
            DropColumn("dbo.brisatraintakeform", "rbKidneyDiseaseYes");
            DropColumn("dbo.brisatraintakeform", "rbKidneyDiseaseLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbKidneyDiseaseLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbKidneyDiseaseNo");
            DropColumn("dbo.brisatraintakeform", "rbLiverDiseaseYes");
            DropColumn("dbo.brisatraintakeform", "rbLiverDiseaseLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbLiverDiseaseLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbLiverDiseaseNo");
            DropColumn("dbo.brisatraintakeform", "rbUlverOrStocmachDiseaseYes");
            DropColumn("dbo.brisatraintakeform", "rbUlverOrStocmachDiseaseLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbUlverOrStocmachDiseaseLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbUlverOrStocmachDiseaseNo");
            DropColumn("dbo.brisatraintakeform", "rbAnaemiaOrOtherBloodDiseaseYes");
            DropColumn("dbo.brisatraintakeform", "rbAnaemiaOrOtherBloodDiseaseLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbAnaemiaOrOtherBloodDiseaseLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbAnaemiaOrOtherBloodDiseaseNo");
            DropColumn("dbo.brisatraintakeform", "rbCancerYes");
            DropColumn("dbo.brisatraintakeform", "rbCancerLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbCancerLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbCancerNo");
            DropColumn("dbo.brisatraintakeform", "rbDepressionYes");
            DropColumn("dbo.brisatraintakeform", "rbDepressionLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbDepressionLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbDepressionNo");
            DropColumn("dbo.brisatraintakeform", "rbAnxietyBipoOCDOrPanicDisorderYes");
            DropColumn("dbo.brisatraintakeform", "rbAnxietyBipoOCDOrPanicDisorderLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbAnxietyBipoOCDOrPanicDisorderLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbAnxietyBipoOCDOrPanicDisorderNo");
            DropColumn("dbo.brisatraintakeform", "rbOsteoarthritisYes");
            DropColumn("dbo.brisatraintakeform", "rbOsteoarthritisLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbOsteoarthritisLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbOsteoarthritisNo");
            DropColumn("dbo.brisatraintakeform", "rbRheumatoidArthritisYes");
            DropColumn("dbo.brisatraintakeform", "rbRheumatoidArthritisLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbRheumatoidArthritisLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbRheumatoidArthritisNo");
            DropColumn("dbo.brisatraintakeform", "rbInflammatoryBowelDiseaseYes");
            DropColumn("dbo.brisatraintakeform", "rbInflammatoryBowelDiseaseLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbInflammatoryBowelDiseaseLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbInflammatoryBowelDiseaseNo");
            DropColumn("dbo.brisatraintakeform", "rbPsoriasisYes");
            DropColumn("dbo.brisatraintakeform", "rbPsoriasisLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbPsoriasisLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbPsoriasisNo");
            // txtTreatedOther, txtMedications and txtSurgicalProcedures are the free-text history
            // sources. txtMedications is a different column from the txtMedication... triples
            // dropped earlier.
            DropColumn("dbo.brisatraintakeform", "txtTreatedOther");
            DropColumn("dbo.brisatraintakeform", "txtMedications");
            DropColumn("dbo.brisatraintakeform", "txtSurgicalProcedures");
            // Allergies and smoking sources are dropped as two Yes, text, No triples.
            DropColumn("dbo.brisatraintakeform", "rbAllergiesYes");
            DropColumn("dbo.brisatraintakeform", "txtAllergiesDescribe");
            DropColumn("dbo.brisatraintakeform", "rbAllergiesNo");
            DropColumn("dbo.brisatraintakeform", "rbSmokeYes");
            DropColumn("dbo.brisatraintakeform", "txtSmokeHowMuch");
            DropColumn("dbo.brisatraintakeform", "rbSmokeNo");
            // The expected-result groups are dropped six columns per outcome, NotLikely through
            // NA.
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedReliefNotLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedReliefSlightlyLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedReliefSomewhatLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedReliefVeryLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedReliefExtremelyLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedReliefNA");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedHouseOrYardActivitiesNotLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedHouseOrYardActivitiesSlightlyLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedHouseOrYardActivitiesSomewhatLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedHouseOrYardActivitiesVeryLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedHouseOrYardActivitiesExtremelyLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedHouseOrYardActivitiesNA");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedSleepComfyNotLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedSleepComfySlightlyLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedSleepComfySomewhatLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedSleepComfyVeryLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedSleepComfyExtremelyLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedSleepComfyNA");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedUsualJobNotLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedUsualJobSlightlyLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedUsualJobSomewhatLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedUsualJobVeryLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedUsualJobExtremelyLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedUsualJobNA");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedExerciseNotLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedExerciseSlightlyLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedExerciseSomewhatLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedExerciseVeryLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedExerciseExtremelyLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedExerciseNA");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedPreventDisabilityNotLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedPreventDisabilitySlightlyLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedPreventDisabilitySomewhatLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedPreventDisabilityVeryLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedPreventDisabilityExtremelyLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedPreventDisabilityNA");
            // The rbODI columns are dropped section by section, six per section, after their
            // values moved into the unprefixed ODI columns.
            DropColumn("dbo.brisatraintakeform", "rbODIPainIntesityNone");
            DropColumn("dbo.brisatraintakeform", "rbODIPainIntesityVeryMild");
            DropColumn("dbo.brisatraintakeform", "rbODIPainIntesityModerate");
            DropColumn("dbo.brisatraintakeform", "rbODIPainIntesityFairlySevere");
            DropColumn("dbo.brisatraintakeform", "rbODIPainIntesityVerySevere");
            DropColumn("dbo.brisatraintakeform", "rbODIPainIntesityWorst");
            DropColumn("dbo.brisatraintakeform", "rbODIPersonalCareNormal");
            DropColumn("dbo.brisatraintakeform", "rbODIPersonalCareVeryPainful");
            DropColumn("dbo.brisatraintakeform", "rbODIPersonalCarePainfulSlowAndCareful");
            DropColumn("dbo.brisatraintakeform", "rbODIPersonalCareNeedLittleHelp");
            DropColumn("dbo.brisatraintakeform", "rbODIPersonalCareNeedHelpMostly");
            DropColumn("dbo.brisatraintakeform", "rbODIPersonalCareAbsent");
            DropColumn("dbo.brisatraintakeform", "rbODILifingYes");
            DropColumn("dbo.brisatraintakeform", "rbODILifingYesWithExtraPain");
            DropColumn("dbo.brisatraintakeform", "rbODILifingOnlyConvenientlyPositioned");
            DropColumn("dbo.brisatraintakeform", "rbODILifingOnlyLightConvenientlyPositioned");
            DropColumn("dbo.brisatraintakeform", "rbODILifingOnlyVeryLight");
            DropColumn("dbo.brisatraintakeform", "rbODILifingNo");
            DropColumn("dbo.brisatraintakeform", "rbODIWalkingNoPain");
            DropColumn("dbo.brisatraintakeform", "rbODIWalkingOneOrLessMiles");
            DropColumn("dbo.brisatraintakeform", "rbODIWalkingHalfOrLessMiles");
            DropColumn("dbo.brisatraintakeform", "rbODIWalkingQuarterOrLessMiles");
            DropColumn("dbo.brisatraintakeform", "rbODIWalkingOnlyWithStickOrCrutches");
            DropColumn("dbo.brisatraintakeform", "rbODIWalkingNoneOnlyCrawl");
            DropColumn("dbo.brisatraintakeform", "rbODISittingYes");
            DropColumn("dbo.brisatraintakeform", "rbODISittingOnlyFaveChair");
            DropColumn("dbo.brisatraintakeform", "rbODISittingOneHourOrLess");
            DropColumn("dbo.brisatraintakeform", "rbODISittingYesThirtyMinutesOrLess");
            DropColumn("dbo.brisatraintakeform", "rbODISittingTenMinutesOrLess");
            DropColumn("dbo.brisatraintakeform", "rbODISittingNone");
            DropColumn("dbo.brisatraintakeform", "rbODIStandingYes");
            DropColumn("dbo.brisatraintakeform", "rbODIStandingWithExtraPain");
            DropColumn("dbo.brisatraintakeform", "rbODIStandingOneHourOrLess");
            DropColumn("dbo.brisatraintakeform", "rbODIStandingThirtyMinutesOrLess");
            DropColumn("dbo.brisatraintakeform", "rbODIStandingTenMinutesOrLess");
            DropColumn("dbo.brisatraintakeform", "rbODIStandingNone");
            DropColumn("dbo.brisatraintakeform", "rbODISleepNeverDisturbed");
            DropColumn("dbo.brisatraintakeform", "rbODISleepOccasionallyDistrubed");
            DropColumn("dbo.brisatraintakeform", "rbODISleepLessThanSixHours");
            DropColumn("dbo.brisatraintakeform", "rbODISleepLessThanFourHours");
            DropColumn("dbo.brisatraintakeform", "rbODISleepLessThanTwoHours");
            DropColumn("dbo.brisatraintakeform", "rbODISleepNone");
            // The rbSexLife sources sit among the ODI sections. Their targets are the SexLife...
            // columns, without an ODI prefix.
            DropColumn("dbo.brisatraintakeform", "rbSexLifeNormal");
            DropColumn("dbo.brisatraintakeform", "rbSexLifeNormalWithExtraPain");
            DropColumn("dbo.brisatraintakeform", "rbSexLifeNormalButVeryPainful");
            DropColumn("dbo.brisatraintakeform", "rbSexLifeSeverelyRestrictedByPain");
            DropColumn("dbo.brisatraintakeform", "rbSexLifeNearlyAbsent");
            DropColumn("dbo.brisatraintakeform", "rbSexLifeNone");
            DropColumn("dbo.brisatraintakeform", "rbODISocialNormal");
            DropColumn("dbo.brisatraintakeform", "rbODISocialButIncreasesPain");
            DropColumn("dbo.brisatraintakeform", "rbODISocialNoSignificantEffect");
            DropColumn("dbo.brisatraintakeform", "rbODISocialRestricted");
            DropColumn("dbo.brisatraintakeform", "rbODISocialRestrictedToHome");
            DropColumn("dbo.brisatraintakeform", "rbODISocialNone");
            DropColumn("dbo.brisatraintakeform", "rbODITravelAnywhere");
            DropColumn("dbo.brisatraintakeform", "rbODITravelAnywhereWithExtraPain");
            DropColumn("dbo.brisatraintakeform", "rbODITravelOverTwoHoursManagable");
            DropColumn("dbo.brisatraintakeform", "rbODITravelLessThanOneHour");
            DropColumn("dbo.brisatraintakeform", "rbODITravelLessThanThirtyMinutes");
            DropColumn("dbo.brisatraintakeform", "rbODITravelNone");
            // The agree and disagree sources are removed two at a time, one pair per statement.
            DropColumn("dbo.brisatraintakeform", "rbBackPainSpreadToLegsAgree");
            DropColumn("dbo.brisatraintakeform", "rbBackPainSpreadToLegsDisagree");
            DropColumn("dbo.brisatraintakeform", "rbPainInShoulderOrNeckAgree");
            DropColumn("dbo.brisatraintakeform", "rbPainInShoulderOrNeckDisagree");
            DropColumn("dbo.brisatraintakeform", "rbOnlyWalkedShortDistAgree");
            DropColumn("dbo.brisatraintakeform", "rbOnlyWalkedShortDistDisagree");
            DropColumn("dbo.brisatraintakeform", "rbDressedSlowlyAgree");
            DropColumn("dbo.brisatraintakeform", "rbDressedSlowlyDisagree");
            DropColumn("dbo.brisatraintakeform", "rbNotSafeToBePhysicallyActiveAgree");
            DropColumn("dbo.brisatraintakeform", "rbNotSafeToBePhysicallyActiveDisagree");
            DropColumn("dbo.brisatraintakeform", "rbWorriedThoughtsAgree");
            DropColumn("dbo.brisatraintakeform", "rbWorriedThoughtsDisagree");
            DropColumn("dbo.brisatraintakeform", "rbNeverGetBetterAgree");
            DropColumn("dbo.brisatraintakeform", "rbNeverGetBetterDisagree");
            DropColumn("dbo.brisatraintakeform", "rbStoppedEnjoyingAgree");
            DropColumn("dbo.brisatraintakeform", "rbStoppedEnjoyingDisagree");
            // The five bothersome options are dropped last among the option groups.
            DropColumn("dbo.brisatraintakeform", "rbBothersomeNotAtAll");
            DropColumn("dbo.brisatraintakeform", "rbBothersomeSlightly");
            DropColumn("dbo.brisatraintakeform", "rbBothersomeModerately");
            DropColumn("dbo.brisatraintakeform", "rbBothersomeVeryMuch");
            DropColumn("dbo.brisatraintakeform", "rbBothersomeExtremely");
            // The last three drops remove the fax and category sources. No source for PhoneNumber
            // or Address appears in these drops, which matches the copy list.
            DropColumn("dbo.brisatraintakeform", "txtFaxRecipientName");
            DropColumn("dbo.brisatraintakeform", "txtFaxNumber");
            // After this final drop the prefixed names no longer exist, so any query that still
            // names them fails.
            DropColumn("dbo.brisatraintakeform", "txtNewCategory");
        }

        // Copies each old column into the new column named by its text from the first capital letter on.
        private void CopyIntoPlainlyNamedColumns(params string[] oldColumns)
        {
            // Holds one assignment fragment per old column, in argument order. It is sized from
            // the params array, so with no arguments it stays empty.
            var sets = new string[oldColumns.Length];
            // Each pass turns one source name into a target = source fragment.
            for (int i = 0; i < oldColumns.Length; i++)
            {
                // The name is used exactly as passed from Up(). It gets no quoting later, so it
                // must already be a bare identifier the database accepts.
                var oldColumn = oldColumns[i];
                // The target is the source from its first A to Z capital to the end. For
                // rbWorstPainBack, IndexOfAny returns 2 and Substring gives WorstPainBack. For
                // txtFaxNumber it returns 3 and gives FaxNumber, and for selLegPain it gives
                // LegPain. A name with no capital makes IndexOfAny return -1, and Substring(-1)
                // throws ArgumentOutOfRangeException while Up() is still recording, so the
                // migrator never gets to run this migration's operations.
                var newColumn = oldColumn.Substring(oldColumn.IndexOfAny("ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray()));
                // The fragment writes the new column and reads the old one, for example
                // WorstPainBack = rbWorstPainBack. The source never appears on the left.
                sets[i] = newColumn + " = " + oldColumn;
            }
            // Records one UPDATE with no WHERE clause, so every row of the table is rewritten by a
            // single statement with all fragments joined by commas. Since no source is ever
            // assigned, the order in which the database applies the assignments cannot change any
            // value read. The table name is backtick-quoted and has no dbo. prefix, unlike the
            // name given to AddColumn and DropColumn, so renaming the table means changing both.
            // With no names, the statement ends right after SET and the database rejects it.
            Sql("UPDATE `brisatraintakeform` SET " + string.Join(", ", sets));
        }
    }
}

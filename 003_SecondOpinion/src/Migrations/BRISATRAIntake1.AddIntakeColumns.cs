/*
 * Extends the dbo.brisatraintakeform table with the full set of columns for an intake
 * questionnaire, as one Entity Framework code-first migration step. When the migration is applied,
 * the migrator calls Up, which queues one AddColumn operation per field in the listed order, and
 * each becomes an ALTER TABLE statement against the same table. Answer options are stored as
 * separate non-nullable int columns, one per option, while free-text answers are nullable text
 * columns. The two fax fields near the end are the exception: they are required text. The table
 * must already exist, and none of these column names may already be on it, or the migration fails.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    public sealed partial class BRISATRAIntake1 : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Up takes no input and returns nothing. It only records schema operations, which the
        /// migrator turns into SQL and runs after Up returns, so nothing here reads or changes row
        /// data directly. Every call repeats the same table name string, so moving the columns to
        /// another table means changing each call. The order of the calls sets the order in which
        /// columns are appended to the table. Reordering them changes only the physical column
        /// order, because Entity Framework matches columns to properties by name.
        /// </summary>
        public override void Up()
        {
            // The three rbWorstPain columns make up one question, and each answer option gets its
            // own int column rather than one column holding a choice code. No constraint is added,
            // so the database does not require exactly one option of a group to be set; that rule
            // can only be kept by the code that writes the row. Each int column is NOT NULL. When
            // such a column is added to a table that already has rows, EF's SQL Server generator
            // gives it a default of 0 so those rows can be filled.
            AddColumn("dbo.brisatraintakeform", "rbWorstPainBack", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbWorstPainLeg", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbWorstPainEqual", c => c.Int(nullable: false));
            // Yes and No are two separate columns, not one boolean. A row can therefore hold yes,
            // no, both or neither, and readers must look at both columns rather than infer one
            // from the other.
            AddColumn("dbo.brisatraintakeform", "rbWorstPainStopEverYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbWorstPainStopEverNo", c => c.Int(nullable: false));
            // Column names are passed as literal strings, so a property mapped to one of them must
            // carry exactly the same name. A mismatch shows up as an invalid-column error when a
            // query runs, not at compile time.
            AddColumn("dbo.brisatraintakeform", "rbBackProbStartInury", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbBackProbStartAccident", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbBackProbStartNoSpecificCause", c => c.Int(nullable: false));
            // A yes answer that asks for details places a text column between its Yes and No
            // columns, as txtPrevHistOfBackProbDescribe does here. The text column is nullable, so
            // a No answer, or a Yes without detail, can leave it null.
            AddColumn("dbo.brisatraintakeform", "rbPrevHistOfBackProbYes", c => c.Int(nullable: false));
            // c.String() with no length or nullability argument gives a nullable column of
            // unlimited length, nvarchar(max) on SQL Server. The schema does not truncate
            // free-text answers, but such a column cannot serve as an index key.
            AddColumn("dbo.brisatraintakeform", "txtPrevHistOfBackProbDescribe", c => c.String());
            AddColumn("dbo.brisatraintakeform", "rbPrevHistOfBackProbNo", c => c.Int(nullable: false));
            // The surgery question repeats the Yes, description, No layout of the previous
            // question. The three calls sit next to each other, but the database keeps no link
            // between them beyond their names.
            AddColumn("dbo.brisatraintakeform", "rbHadSurgeryForBackProbYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "txtHadSurgeryForBackProbDescribe", c => c.String());
            AddColumn("dbo.brisatraintakeform", "rbHadSurgeryForBackProbNo", c => c.Int(nullable: false));
            // The current-episode duration question has six option columns: five time ranges and
            // an NA option. Changing the ranges means adding or dropping columns in a later
            // migration, not editing a lookup value.
            AddColumn("dbo.brisatraintakeform", "rbHowLongCurrentEpLessThan6weeks", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbHowLongCurrentEp6to12weeks", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbHowLongCurrentEp3to6months", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbHowLongCurrentEp6to12months", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbHowLongCurrentEpGreaterThan12months", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbHowLongCurrentEpNA", c => c.Int(nullable: false));
            // The four cbCurrentlyInvolvedIn columns cover one question. Nothing in the schema
            // limits how many of them are set in a single row, including the NoClaim option
            // alongside the others.
            AddColumn("dbo.brisatraintakeform", "cbCurrentlyInvolvedInLegalAction", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "cbCurrentlyInvolvedInInsuranceClaim", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "cbCurrentlyInvolvedInWorersCompensation", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "cbCurrentlyInvolvedInNoClaim", c => c.Int(nullable: false));
            // Each sel column is a single int per rating item: back and leg pain at best and
            // worst, then four symptom items. The value itself is stored rather than spread over
            // option columns. No range is enforced here. Existing rows receive 0 when the column
            // is added, so a 0 can mean either a chosen value of 0 or a row that predates this
            // migration.
            AddColumn("dbo.brisatraintakeform", "selBackPainAtBest", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "selBackPainAtWorst", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "selLegPainAtBest", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "selLegPainAtWorst", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "selLowBackPain", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "selLegPain", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "selNumbLegOrFoot", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "selWeaknessInLegOrFoot", c => c.Int(nullable: false));
            // Pain trend is a three-option group stored as three int columns, following the same
            // one-column-per-option pattern as the earlier rb groups.
            AddColumn("dbo.brisatraintakeform", "rbPainIsImproving", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbPainIsStayingTheSame", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbPainIsGettingWorse", c => c.Int(nullable: false));
            // Two nullable free-text columns hold what worsens and what eases symptoms. An
            // unanswered question stores null rather than failing the insert.
            AddColumn("dbo.brisatraintakeform", "txtMakesSymptomsWorse", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMakesSymptomsBetter", c => c.String());
            // Bladder changes use the Yes, description, No arrangement, with the description text
            // nullable.
            AddColumn("dbo.brisatraintakeform", "rbBladderChangesYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "txtBladderChanges", c => c.String());
            AddColumn("dbo.brisatraintakeform", "rbBladderChangesNo", c => c.Int(nullable: false));
            // Medications are stored as fixed triples of text columns (dose, quantity, when
            // started) for each listed drug, six drugs in all. A drug outside the list can only go
            // in txtMedicationOther. Storing dose and quantity as text keeps whatever was typed,
            // units included, but they cannot be summed or compared numerically in SQL without
            // parsing.
            AddColumn("dbo.brisatraintakeform", "txtMedicationDoseTylenolOrOtherOTC", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationQuantityTylenolOrOtherOTC", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationWhenStartTylenolOrOtherOTC", c => c.String());
            // The second triple follows the same Dose, Quantity, WhenStart order as the first. The
            // drug name is part of each column name, so adding a drug takes three new columns.
            AddColumn("dbo.brisatraintakeform", "txtMedicationDosePrescriptionAntiInflammatory", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationQuantityPrescriptionAntiInflammatory", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationWhenStartPrescriptionAntiInflammatory", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationDoseTylenol3Or4", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationQuantityTylenol3Or4", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationWhenStartTylenol3Or4", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationDosePercocet", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationQuantityPercocet", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationWhenStartPercocet", c => c.String());
            // The start fields in every triple are text, not a date type, so the database accepts
            // any format. Ordering by them in SQL sorts alphabetically, not by date.
            AddColumn("dbo.brisatraintakeform", "txtMedicationDoseOxycontinOrMorphine", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationQuantityOxycontinOrMorphine", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationWhenStartOxycontinOrMorphine", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationDoseHydromorphone", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationQuantityHydromorphone", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationWhenStartHydromorphone", c => c.String());
            // txtMedicationOther is a single nullable text column for everything outside the six
            // triples. It has no separate dose, quantity or start fields.
            AddColumn("dbo.brisatraintakeform", "txtMedicationOther", c => c.String());
            // Work status starts with a free-text description. Six option columns for employment
            // status follow, then txtWorkingOther for a status those options do not cover.
            AddColumn("dbo.brisatraintakeform", "txtWorkDesc", c => c.String());
            // The employment status options are separate int columns. The schema lets several be
            // set at once, for example both rbStudent and rbCurrentlyWorking.
            AddColumn("dbo.brisatraintakeform", "rbCurrentlyWorking", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbNotEmployed", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbModifiedDuties", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbOnDisabilityBenefits", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbStudent", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbRetired", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "txtWorkingOther", c => c.String());
            // Physical job demand uses Yes, description, No. Mental demand on the following lines
            // has only Yes and No, with no description column.
            AddColumn("dbo.brisatraintakeform", "rbJobPhysicallyDemandingYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "txtJobPhysicallyDemandingDesc", c => c.String());
            AddColumn("dbo.brisatraintakeform", "rbJobPhysicallyDemandingNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbJobMentallyDemandingYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbJobMentallyDemandingNo", c => c.Int(nullable: false));
            // Exercise frequency is a four-option group. Two of its options both mean never
            // exercising and differ only in whether low back pain is the reason, so counting
            // people who never exercise means checking both columns.
            AddColumn("dbo.brisatraintakeform", "rbExerciseNeverBecauseLowBackPain", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbExerciseNever", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbExerciseOnceOrLessPerWeek", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbExerciseTwiceOrMorePerWeek", c => c.Int(nullable: false));
            // The four txtHowLong columns and the recreational-activities column are text.
            // Durations are kept as typed, so comparing them across rows needs parsing first.
            AddColumn("dbo.brisatraintakeform", "txtGivenUpRecActivitiesBecauseOfPain", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtHowLongSitComfortably", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtHowLongStandComfortably", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtHowLongWalkComfortably", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtHowLongSleepComfortably", c => c.String());
            // Each of the four named therapies gets a Helpful column and a NoBenefit column. A row
            // with neither set does not say whether the therapy was tried. txtTriedOther holds any
            // other therapy as text.
            AddColumn("dbo.brisatraintakeform", "rbChiropracticHelpful", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbChiropracticNoBenefit", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbPhysiotherapyHelpful", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbPhysiotherapyNoBenefit", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbMassageHelpful", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbMassageNoBenefit", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbAcupunctureHelpful", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbAcupunctureNoBenefit", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "txtTriedOther", c => c.String());
            // Investigations sit inside a Yes/No question. Between rbHadBackProbInvestigatedYes
            // and its No column are five pairs, each a checkbox int column followed by a date text
            // column, one pair per test type.
            AddColumn("dbo.brisatraintakeform", "rbHadBackProbInvestigatedYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "cbInvestigatedXRay", c => c.Int(nullable: false));
            // Investigation dates are text, so SQL range filters or date ordering on them need a
            // conversion, and that conversion can fail on free-form input.
            AddColumn("dbo.brisatraintakeform", "txtInvestigatedDateXRay", c => c.String());
            AddColumn("dbo.brisatraintakeform", "cbInvestigatedCTScan", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "txtInvestigatedDateCTScan", c => c.String());
            AddColumn("dbo.brisatraintakeform", "cbInvestigatedMRI", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "txtInvestigatedDateMRI", c => c.String());
            AddColumn("dbo.brisatraintakeform", "cbInvestigatedBoneScan", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "txtInvestigatedDateBoneScan", c => c.String());
            AddColumn("dbo.brisatraintakeform", "cbInvestigatedEMGNerveConduction", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "txtInvestigatedDateEMGNerveConduction", c => c.String());
            // The No column of the investigation question comes after all five test pairs, so the
            // Yes and No columns of this question are not adjacent in the table.
            AddColumn("dbo.brisatraintakeform", "rbHadBackProbInvestigatedNo", c => c.Int(nullable: false));
            // Medical history is a run of eighteen conditions with four int columns each,
            // seventy-two in all. Each condition has a Yes column, two LimitFunction columns and a
            // No column, in that order.
            AddColumn("dbo.brisatraintakeform", "rbHighCholesterolYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbHighColesterolLimitFunctionYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbHighColesterolLimitFunctionNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbHighCholesterolNo", c => c.Int(nullable: false));
            // Blood pressure, and every condition after it, repeats the same four-column shape. A
            // condition's answer is read by checking its own four columns; there is no shared
            // condition table.
            AddColumn("dbo.brisatraintakeform", "rbHighBloodPressureYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbHighBloodPressureLimitFunctionYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbHighBloodPressureLimitFunctionNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbHighBloodPressureNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbStrokeYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbStrokeLimitFunctionYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbStrokeLimitFunctionNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbStrokeNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbCoranaryArteryDiseaseYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbCoranaryArteryDiseaseLimitFunctionYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbCoranaryArteryDiseaseLimitFunctionNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbCoranaryArteryDiseaseNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbChronicObstructivePulmonaryDiseaseYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbChronicObstructivePulmonaryDiseaseLimitFunctionYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbChronicObstructivePulmonaryDiseaseLimitFunctionNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbChronicObstructivePulmonaryDiseaseNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbPeripheralVascularDiseaseYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbPeripheralVascularDiseaseLimitFunctionYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbPeripheralVascularDiseaseLimitFunctionNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbPeripheralVascularDiseaseNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbDiabetesYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbDiabetesLimitFunctionYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbDiabetesLimitFunctionNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbDiabetesNo", c => c.Int(nullable: false));
            // Kidney, liver and the digestive group follow in the same layout. Because the
            // condition is part of each column name, adding a condition later means four new
            // columns rather than a new row.
            AddColumn("dbo.brisatraintakeform", "rbKidneyDiseaseYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbKidneyDiseaseLimitFunctionYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbKidneyDiseaseLimitFunctionNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbKidneyDiseaseNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbLiverDiseaseYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbLiverDiseaseLimitFunctionYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbLiverDiseaseLimitFunctionNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbLiverDiseaseNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbUlverOrStocmachDiseaseYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbUlverOrStocmachDiseaseLimitFunctionYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbUlverOrStocmachDiseaseLimitFunctionNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbUlverOrStocmachDiseaseNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbAnaemiaOrOtherBloodDiseaseYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbAnaemiaOrOtherBloodDiseaseLimitFunctionYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbAnaemiaOrOtherBloodDiseaseLimitFunctionNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbAnaemiaOrOtherBloodDiseaseNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbCancerYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbCancerLimitFunctionYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbCancerLimitFunctionNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbCancerNo", c => c.Int(nullable: false));
            // Depression and the anxiety group after it use the same four-column layout as the
            // physical conditions above them.
            AddColumn("dbo.brisatraintakeform", "rbDepressionYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbDepressionLimitFunctionYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbDepressionLimitFunctionNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbDepressionNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbAnxietyBipoOCDOrPanicDisorderYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbAnxietyBipoOCDOrPanicDisorderLimitFunctionYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbAnxietyBipoOCDOrPanicDisorderLimitFunctionNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbAnxietyBipoOCDOrPanicDisorderNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbOsteoarthritisYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbOsteoarthritisLimitFunctionYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbOsteoarthritisLimitFunctionNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbOsteoarthritisNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbRheumatoidArthritisYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbRheumatoidArthritisLimitFunctionYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbRheumatoidArthritisLimitFunctionNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbRheumatoidArthritisNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbInflammatoryBowelDiseaseYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbInflammatoryBowelDiseaseLimitFunctionYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbInflammatoryBowelDiseaseLimitFunctionNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbInflammatoryBowelDiseaseNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbPsoriasisYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbPsoriasisLimitFunctionYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbPsoriasisLimitFunctionNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbPsoriasisNo", c => c.Int(nullable: false));
            // After the condition grid come three free-text columns for other treated conditions,
            // current medications and surgical procedures. They are separate from the medication
            // triples above and have no link to them.
            AddColumn("dbo.brisatraintakeform", "txtTreatedOther", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedications", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtSurgicalProcedures", c => c.String());
            // Allergies and smoking each use Yes, detail text, No. The detail is nullable, so a No
            // answer need not fill it.
            AddColumn("dbo.brisatraintakeform", "rbAllergiesYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "txtAllergiesDescribe", c => c.String());
            AddColumn("dbo.brisatraintakeform", "rbAllergiesNo", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbSmokeYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "txtSmokeHowMuch", c => c.String());
            AddColumn("dbo.brisatraintakeform", "rbSmokeNo", c => c.Int(nullable: false));
            // Expected results cover six outcomes. Each is a six-option group running from
            // NotLikely to ExtremelyLikely, plus NA, for thirty-six int columns. Because each
            // level is its own column, turning an answer into a number means finding which of the
            // six columns is set rather than reading one value.
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedReliefNotLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedReliefSlightlyLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedReliefSomewhatLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedReliefVeryLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedReliefExtremelyLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedReliefNA", c => c.Int(nullable: false));
            // The house or yard outcome repeats the same six suffixes in the same order as the
            // relief outcome, as do the four outcomes after it.
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedHouseOrYardActivitiesNotLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedHouseOrYardActivitiesSlightlyLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedHouseOrYardActivitiesSomewhatLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedHouseOrYardActivitiesVeryLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedHouseOrYardActivitiesExtremelyLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedHouseOrYardActivitiesNA", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedSleepComfyNotLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedSleepComfySlightlyLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedSleepComfySomewhatLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedSleepComfyVeryLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedSleepComfyExtremelyLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedSleepComfyNA", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedUsualJobNotLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedUsualJobSlightlyLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedUsualJobSomewhatLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedUsualJobVeryLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedUsualJobExtremelyLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedUsualJobNA", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedExerciseNotLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedExerciseSlightlyLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedExerciseSomewhatLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedExerciseVeryLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedExerciseExtremelyLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedExerciseNA", c => c.Int(nullable: false));
            // PreventDisability is the last of the six expected-outcome groups. Its NA column ends
            // the block before the rbODI columns start.
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedPreventDisabilityNotLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedPreventDisabilitySlightlyLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedPreventDisabilitySomewhatLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedPreventDisabilityVeryLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedPreventDisabilityExtremelyLikely", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedPreventDisabilityNA", c => c.Int(nullable: false));
            // The next sixty columns form ten sections of six option columns each. The schema
            // stores no position or weight for an option, so any score derived from these columns
            // depends on code that maps each column to a value.
            AddColumn("dbo.brisatraintakeform", "rbODIPainIntesityNone", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIPainIntesityVeryMild", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIPainIntesityModerate", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIPainIntesityFairlySevere", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIPainIntesityVerySevere", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIPainIntesityWorst", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIPersonalCareNormal", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIPersonalCareVeryPainful", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIPersonalCarePainfulSlowAndCareful", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIPersonalCareNeedLittleHelp", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIPersonalCareNeedHelpMostly", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIPersonalCareAbsent", c => c.Int(nullable: false));
            // The lifting section has six options, from lifting normally down to not lifting, each
            // in its own column like the other sections.
            AddColumn("dbo.brisatraintakeform", "rbODILifingYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODILifingYesWithExtraPain", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODILifingOnlyConvenientlyPositioned", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODILifingOnlyLightConvenientlyPositioned", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODILifingOnlyVeryLight", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODILifingNo", c => c.Int(nullable: false));
            // The walking section's options name distances and walking aids. These are fixed
            // columns, not stored numbers, so the distances cannot be queried as quantities.
            AddColumn("dbo.brisatraintakeform", "rbODIWalkingNoPain", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIWalkingOneOrLessMiles", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIWalkingHalfOrLessMiles", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIWalkingQuarterOrLessMiles", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIWalkingOnlyWithStickOrCrutches", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIWalkingNoneOnlyCrawl", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISittingYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISittingOnlyFaveChair", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISittingOneHourOrLess", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISittingYesThirtyMinutesOrLess", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISittingTenMinutesOrLess", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISittingNone", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIStandingYes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIStandingWithExtraPain", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIStandingOneHourOrLess", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIStandingThirtyMinutesOrLess", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIStandingTenMinutesOrLess", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIStandingNone", c => c.Int(nullable: false));
            // The sleep section's options name hour thresholds, held as separate int columns. The
            // hours themselves live only in the column names.
            AddColumn("dbo.brisatraintakeform", "rbODISleepNeverDisturbed", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISleepOccasionallyDistrubed", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISleepLessThanSixHours", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISleepLessThanFourHours", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISleepLessThanTwoHours", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISleepNone", c => c.Int(nullable: false));
            // This six-option section sits in the middle of the block and has the same shape, but
            // its columns are named rbSexLife rather than rbODI. Selecting these sections by the
            // rbODI prefix alone leaves these six out.
            AddColumn("dbo.brisatraintakeform", "rbSexLifeNormal", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbSexLifeNormalWithExtraPain", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbSexLifeNormalButVeryPainful", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbSexLifeSeverelyRestrictedByPain", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbSexLifeNearlyAbsent", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbSexLifeNone", c => c.Int(nullable: false));
            // The social section resumes the rbODI naming. Travel follows it and closes the
            // ten-section block.
            AddColumn("dbo.brisatraintakeform", "rbODISocialNormal", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISocialButIncreasesPain", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISocialNoSignificantEffect", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISocialRestricted", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISocialRestrictedToHome", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISocialNone", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODITravelAnywhere", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODITravelAnywhereWithExtraPain", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODITravelOverTwoHoursManagable", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODITravelLessThanOneHour", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODITravelLessThanThirtyMinutes", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODITravelNone", c => c.Int(nullable: false));
            // Eight statements follow, each with an Agree column and a Disagree column. As with
            // Yes/No pairs, a row can set both or neither.
            AddColumn("dbo.brisatraintakeform", "rbBackPainSpreadToLegsAgree", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbBackPainSpreadToLegsDisagree", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbPainInShoulderOrNeckAgree", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbPainInShoulderOrNeckDisagree", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbOnlyWalkedShortDistAgree", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbOnlyWalkedShortDistDisagree", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbDressedSlowlyAgree", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbDressedSlowlyDisagree", c => c.Int(nullable: false));
            // The statements from here on keep the same Agree/Disagree pairing. Only the column
            // names show which statement a pair belongs to.
            AddColumn("dbo.brisatraintakeform", "rbNotSafeToBePhysicallyActiveAgree", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbNotSafeToBePhysicallyActiveDisagree", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbWorriedThoughtsAgree", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbWorriedThoughtsDisagree", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbNeverGetBetterAgree", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbNeverGetBetterDisagree", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbStoppedEnjoyingAgree", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbStoppedEnjoyingDisagree", c => c.Int(nullable: false));
            // The final rating has five option columns from NotAtAll to Extremely. Unlike the
            // expected-results groups, it has no NA option.
            AddColumn("dbo.brisatraintakeform", "rbBothersomeNotAtAll", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbBothersomeSlightly", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbBothersomeModerately", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbBothersomeVeryMuch", c => c.Int(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbBothersomeExtremely", c => c.Int(nullable: false));
            // Unlike every other text column here, the two fax columns are NOT NULL. An insert or
            // update that writes null to either one fails at the database, so code that saves a
            // form must set both. When these columns are added to a table that already has rows,
            // EF's SQL Server generator supplies a default value so the ALTER succeeds.
            AddColumn("dbo.brisatraintakeform", "txtFaxRecipientName", c => c.String(nullable: false));
            // txtFaxNumber is text, so the schema keeps whatever formatting is entered and checks
            // nothing about digits or length.
            AddColumn("dbo.brisatraintakeform", "txtFaxNumber", c => c.String(nullable: false));
            // txtNewCategory returns to the nullable text pattern. As the last call, it becomes
            // the last column appended, after the fax columns.
            AddColumn("dbo.brisatraintakeform", "txtNewCategory", c => c.String());
        }
    }
}

/*
 * Defines one schema step for the brisatraintakeform table under Entity Framework 6 code-first
 * migrations. Up creates the table with an identity key IDNo, a set of record-keeping columns and
 * several hundred form columns, most of them non-null bit flags and the rest length-capped
 * strings. Down leaves the table in place. It adds a parallel set of columns whose names start
 * with txt, rb, cb or sel, then drops Address, PhoneNumber and every unprefixed form column that
 * has a partner among those additions. The partial class in the second file supplies the Id and
 * the stored Target string for this step. The Configuration class turns automatic migrations off,
 * so the table changes only when a migration class such as this one runs.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class BRISATRA : DbMigration
    {
        /// <summary>
        /// Builds the whole brisatraintakeform table in one CreateTable call. Nothing here converts
        /// or copies existing data, so this step only works against a database where the table does
        /// not exist yet. If the table is already there, the create statement fails and the
        /// migration stops. Running Up again after Down has run is also not a clean reversal: Down
        /// reshapes the table instead of dropping it, so the table still exists when Up runs. Any
        /// new column for the intake form belongs in a later migration, not in this CreateTable
        /// call. Otherwise databases that already recorded this migration's Id in the history table
        /// would never receive the column.
        /// </summary>
        public override void Up()
        {
            // Every boolean column here is declared nullable: false, while the string columns pass
            // only a maxLength and so accept NULL. An insert must therefore supply each flag and
            // each of ScanDate, Date and DateModified, but it may leave any text empty. The key is
            // the single identity column IDNo, so the database numbers the rows itself. PatientNo
            // gets no index and no uniqueness rule, so any number of intake rows can carry the
            // same patient number. The lengths limit what a save can write: a 300-character value
            // fits in Notes (500) or ReviewNotesFuture (1000), but the database rejects it for
            // Address (255).
            CreateTable(
                "dbo.brisatraintakeform",
                c => new
                    {
                        IDNo = c.Int(nullable: false, identity: true),
                        PatientNo = c.Int(nullable: false),
                        docName = c.String(maxLength: 100),
                        docType = c.String(maxLength: 100),
                        DocTitle = c.String(maxLength: 500),
                        FilePath = c.String(maxLength: 500),
                        FileName = c.String(maxLength: 500),
                        ScanDate = c.DateTime(nullable: false),
                        Practice = c.String(maxLength: 50),
                        UploadBy = c.String(maxLength: 50),
                        Notes = c.String(maxLength: 500),
                        Error = c.Boolean(nullable: false),
                        Verified = c.Boolean(nullable: false),
                        Final = c.Boolean(nullable: false),
                        createdBy = c.String(maxLength: 25),
                        Date = c.DateTime(nullable: false, precision: 0, storeType: "datetime"),
                        modifiedBy = c.String(maxLength: 25),
                        DateModified = c.DateTime(nullable: false, precision: 0, storeType: "datetime"),
                        Address = c.String(maxLength: 255),
                        PhoneNumber = c.String(maxLength: 50),
                        ARGICRecardDone = c.String(maxLength: 50),
                        TypicalActivities = c.String(maxLength: 255),
                        TypicalProcedures = c.String(maxLength: 255),
                        WorkDuties = c.String(maxLength: 255),
                        ReviewNotesFuture = c.String(maxLength: 1000),
                        WorkCompClaimNumber = c.String(maxLength: 250),
                        NewCategory = c.String(maxLength: 50),
                        FaxNumber = c.String(maxLength: 50),
                        FaxRecipientName = c.String(maxLength: 255),
                        BothersomeExtremely = c.Boolean(nullable: false),
                        BothersomeVeryMuch = c.Boolean(nullable: false),
                        BothersomeModerately = c.Boolean(nullable: false),
                        BothersomeSlightly = c.Boolean(nullable: false),
                        BothersomeNotAtAll = c.Boolean(nullable: false),
                        StoppedEnjoyingDisagree = c.Boolean(nullable: false),
                        StoppedEnjoyingAgree = c.Boolean(nullable: false),
                        NeverGetBetterDisagree = c.Boolean(nullable: false),
                        NeverGetBetterAgree = c.Boolean(nullable: false),
                        WorriedThoughtsDisagree = c.Boolean(nullable: false),
                        WorriedThoughtsAgree = c.Boolean(nullable: false),
                        NotSafeToBePhysicallyActiveDisagree = c.Boolean(nullable: false),
                        NotSafeToBePhysicallyActiveAgree = c.Boolean(nullable: false),
                        DressedSlowlyDisagree = c.Boolean(nullable: false),
                        DressedSlowlyAgree = c.Boolean(nullable: false),
                        OnlyWalkedShortDistDisagree = c.Boolean(nullable: false),
                        OnlyWalkedShortDistAgree = c.Boolean(nullable: false),
                        PainInShoulderOrNeckDisagree = c.Boolean(nullable: false),
                        PainInShoulderOrNeckAgree = c.Boolean(nullable: false),
                        BackPainSpreadToLegsDisagree = c.Boolean(nullable: false),
                        BackPainSpreadToLegsAgree = c.Boolean(nullable: false),
                        ODITravelNone = c.Boolean(nullable: false),
                        ODITravelLessThanThirtyMinutes = c.Boolean(nullable: false),
                        ODITravelLessThanOneHour = c.Boolean(nullable: false),
                        ODITravelOverTwoHoursManagable = c.Boolean(nullable: false),
                        ODITravelAnywhereWithExtraPain = c.Boolean(nullable: false),
                        ODITravelAnywhere = c.Boolean(nullable: false),
                        ODISocialNone = c.Boolean(nullable: false),
                        ODISocialRestrictedToHome = c.Boolean(nullable: false),
                        ODISocialRestricted = c.Boolean(nullable: false),
                        ODISocialNoSignificantEffect = c.Boolean(nullable: false),
                        ODISocialButIncreasesPain = c.Boolean(nullable: false),
                        ODISocialNormal = c.Boolean(nullable: false),
                        SexLifeNone = c.Boolean(nullable: false),
                        SexLifeNearlyAbsent = c.Boolean(nullable: false),
                        SexLifeSeverelyRestrictedByPain = c.Boolean(nullable: false),
                        SexLifeNormalButVeryPainful = c.Boolean(nullable: false),
                        SexLifeNormalWithExtraPain = c.Boolean(nullable: false),
                        SexLifeNormal = c.Boolean(nullable: false),
                        ODISleepNone = c.Boolean(nullable: false),
                        ODISleepLessThanTwoHours = c.Boolean(nullable: false),
                        ODISleepLessThanFourHours = c.Boolean(nullable: false),
                        ODISleepLessThanSixHours = c.Boolean(nullable: false),
                        ODISleepOccasionallyDistrubed = c.Boolean(nullable: false),
                        ODISleepNeverDisturbed = c.Boolean(nullable: false),
                        ODIStandingNone = c.Boolean(nullable: false),
                        ODIStandingTenMinutesOrLess = c.Boolean(nullable: false),
                        ODIStandingThirtyMinutesOrLess = c.Boolean(nullable: false),
                        ODIStandingOneHourOrLess = c.Boolean(nullable: false),
                        ODIStandingWithExtraPain = c.Boolean(nullable: false),
                        ODIStandingYes = c.Boolean(nullable: false),
                        ODISittingNone = c.Boolean(nullable: false),
                        ODISittingTenMinutesOrLess = c.Boolean(nullable: false),
                        ODISittingYesThirtyMinutesOrLess = c.Boolean(nullable: false),
                        ODISittingOneHourOrLess = c.Boolean(nullable: false),
                        ODISittingOnlyFaveChair = c.Boolean(nullable: false),
                        ODISittingYes = c.Boolean(nullable: false),
                        ODIWalkingNoneOnlyCrawl = c.Boolean(nullable: false),
                        ODIWalkingOnlyWithStickOrCrutches = c.Boolean(nullable: false),
                        ODIWalkingQuarterOrLessMiles = c.Boolean(nullable: false),
                        ODIWalkingHalfOrLessMiles = c.Boolean(nullable: false),
                        ODIWalkingOneOrLessMiles = c.Boolean(nullable: false),
                        ODIWalkingNoPain = c.Boolean(nullable: false),
                        ODILifingNo = c.Boolean(nullable: false),
                        ODILifingOnlyVeryLight = c.Boolean(nullable: false),
                        ODILifingOnlyLightConvenientlyPositioned = c.Boolean(nullable: false),
                        ODILifingOnlyConvenientlyPositioned = c.Boolean(nullable: false),
                        ODILifingYesWithExtraPain = c.Boolean(nullable: false),
                        ODILifingYes = c.Boolean(nullable: false),
                        ODIPersonalCareAbsent = c.Boolean(nullable: false),
                        ODIPersonalCareNeedHelpMostly = c.Boolean(nullable: false),
                        ODIPersonalCareNeedLittleHelp = c.Boolean(nullable: false),
                        ODIPersonalCarePainfulSlowAndCareful = c.Boolean(nullable: false),
                        ODIPersonalCareVeryPainful = c.Boolean(nullable: false),
                        ODIPersonalCareNormal = c.Boolean(nullable: false),
                        ODIPainIntesityWorst = c.Boolean(nullable: false),
                        ODIPainIntesityVerySevere = c.Boolean(nullable: false),
                        ODIPainIntesityFairlySevere = c.Boolean(nullable: false),
                        ODIPainIntesityModerate = c.Boolean(nullable: false),
                        ODIPainIntesityVeryMild = c.Boolean(nullable: false),
                        ODIPainIntesityNone = c.Boolean(nullable: false),
                        ResultsExpectedPreventDisabilityNA = c.Boolean(nullable: false),
                        ResultsExpectedPreventDisabilityExtremelyLikely = c.Boolean(nullable: false),
                        ResultsExpectedPreventDisabilityVeryLikely = c.Boolean(nullable: false),
                        ResultsExpectedPreventDisabilitySomewhatLikely = c.Boolean(nullable: false),
                        ResultsExpectedPreventDisabilitySlightlyLikely = c.Boolean(nullable: false),
                        ResultsExpectedPreventDisabilityNotLikely = c.Boolean(nullable: false),
                        ResultsExpectedExerciseNA = c.Boolean(nullable: false),
                        ResultsExpectedExerciseExtremelyLikely = c.Boolean(nullable: false),
                        ResultsExpectedExerciseVeryLikely = c.Boolean(nullable: false),
                        ResultsExpectedExerciseSomewhatLikely = c.Boolean(nullable: false),
                        ResultsExpectedExerciseSlightlyLikely = c.Boolean(nullable: false),
                        ResultsExpectedExerciseNotLikely = c.Boolean(nullable: false),
                        ResultsExpectedUsualJobNA = c.Boolean(nullable: false),
                        ResultsExpectedUsualJobExtremelyLikely = c.Boolean(nullable: false),
                        ResultsExpectedUsualJobVeryLikely = c.Boolean(nullable: false),
                        ResultsExpectedUsualJobSomewhatLikely = c.Boolean(nullable: false),
                        ResultsExpectedUsualJobSlightlyLikely = c.Boolean(nullable: false),
                        ResultsExpectedUsualJobNotLikely = c.Boolean(nullable: false),
                        ResultsExpectedSleepComfyNA = c.Boolean(nullable: false),
                        ResultsExpectedSleepComfyExtremelyLikely = c.Boolean(nullable: false),
                        ResultsExpectedSleepComfyVeryLikely = c.Boolean(nullable: false),
                        ResultsExpectedSleepComfySomewhatLikely = c.Boolean(nullable: false),
                        ResultsExpectedSleepComfySlightlyLikely = c.Boolean(nullable: false),
                        ResultsExpectedSleepComfyNotLikely = c.Boolean(nullable: false),
                        ResultsExpectedHouseOrYardActivitiesNA = c.Boolean(nullable: false),
                        ResultsExpectedHouseOrYardActivitiesExtremelyLikely = c.Boolean(nullable: false),
                        ResultsExpectedHouseOrYardActivitiesVeryLikely = c.Boolean(nullable: false),
                        ResultsExpectedHouseOrYardActivitiesSomewhatLikely = c.Boolean(nullable: false),
                        ResultsExpectedHouseOrYardActivitiesSlightlyLikely = c.Boolean(nullable: false),
                        ResultsExpectedHouseOrYardActivitiesNotLikely = c.Boolean(nullable: false),
                        ResultsExpectedReliefNA = c.Boolean(nullable: false),
                        ResultsExpectedReliefExtremelyLikely = c.Boolean(nullable: false),
                        ResultsExpectedReliefVeryLikely = c.Boolean(nullable: false),
                        ResultsExpectedReliefSomewhatLikely = c.Boolean(nullable: false),
                        ResultsExpectedReliefSlightlyLikely = c.Boolean(nullable: false),
                        ResultsExpectedReliefNotLikely = c.Boolean(nullable: false),
                        SmokeNo = c.Boolean(nullable: false),
                        SmokeHowMuch = c.String(maxLength: 255),
                        SmokeYes = c.Boolean(nullable: false),
                        AllergiesNo = c.Boolean(nullable: false),
                        AllergiesDescribe = c.String(maxLength: 255),
                        AllergiesYes = c.Boolean(nullable: false),
                        SurgicalProcedures = c.String(maxLength: 255),
                        Medications = c.String(maxLength: 255),
                        TreatedOther = c.String(maxLength: 255),
                        PsoriasisNo = c.Boolean(nullable: false),
                        PsoriasisLimitFunctionNo = c.Boolean(nullable: false),
                        PsoriasisLimitFunctionYes = c.Boolean(nullable: false),
                        PsoriasisYes = c.Boolean(nullable: false),
                        InflammatoryBowelDiseaseNo = c.Boolean(nullable: false),
                        InflammatoryBowelDiseaseLimitFunctionNo = c.Boolean(nullable: false),
                        InflammatoryBowelDiseaseLimitFunctionYes = c.Boolean(nullable: false),
                        InflammatoryBowelDiseaseYes = c.Boolean(nullable: false),
                        RheumatoidArthritisNo = c.Boolean(nullable: false),
                        RheumatoidArthritisLimitFunctionNo = c.Boolean(nullable: false),
                        RheumatoidArthritisLimitFunctionYes = c.Boolean(nullable: false),
                        RheumatoidArthritisYes = c.Boolean(nullable: false),
                        OsteoarthritisNo = c.Boolean(nullable: false),
                        OsteoarthritisLimitFunctionNo = c.Boolean(nullable: false),
                        OsteoarthritisLimitFunctionYes = c.Boolean(nullable: false),
                        OsteoarthritisYes = c.Boolean(nullable: false),
                        AnxietyBipoOCDOrPanicDisorderNo = c.Boolean(nullable: false),
                        AnxietyBipoOCDOrPanicDisorderLimitFunctionNo = c.Boolean(nullable: false),
                        AnxietyBipoOCDOrPanicDisorderLimitFunctionYes = c.Boolean(nullable: false),
                        AnxietyBipoOCDOrPanicDisorderYes = c.Boolean(nullable: false),
                        DepressionNo = c.Boolean(nullable: false),
                        DepressionLimitFunctionNo = c.Boolean(nullable: false),
                        DepressionLimitFunctionYes = c.Boolean(nullable: false),
                        DepressionYes = c.Boolean(nullable: false),
                        CancerNo = c.Boolean(nullable: false),
                        CancerLimitFunctionNo = c.Boolean(nullable: false),
                        CancerLimitFunctionYes = c.Boolean(nullable: false),
                        CancerYes = c.Boolean(nullable: false),
                        AnaemiaOrOtherBloodDiseaseNo = c.Boolean(nullable: false),
                        AnaemiaOrOtherBloodDiseaseLimitFunctionNo = c.Boolean(nullable: false),
                        AnaemiaOrOtherBloodDiseaseLimitFunctionYes = c.Boolean(nullable: false),
                        AnaemiaOrOtherBloodDiseaseYes = c.Boolean(nullable: false),
                        UlverOrStocmachDiseaseNo = c.Boolean(nullable: false),
                        UlverOrStocmachDiseaseLimitFunctionNo = c.Boolean(nullable: false),
                        UlverOrStocmachDiseaseLimitFunctionYes = c.Boolean(nullable: false),
                        UlverOrStocmachDiseaseYes = c.Boolean(nullable: false),
                        LiverDiseaseNo = c.Boolean(nullable: false),
                        LiverDiseaseLimitFunctionNo = c.Boolean(nullable: false),
                        LiverDiseaseLimitFunctionYes = c.Boolean(nullable: false),
                        LiverDiseaseYes = c.Boolean(nullable: false),
                        KidneyDiseaseNo = c.Boolean(nullable: false),
                        KidneyDiseaseLimitFunctionNo = c.Boolean(nullable: false),
                        KidneyDiseaseLimitFunctionYes = c.Boolean(nullable: false),
                        KidneyDiseaseYes = c.Boolean(nullable: false),
                        DiabetesNo = c.Boolean(nullable: false),
                        DiabetesLimitFunctionNo = c.Boolean(nullable: false),
                        DiabetesLimitFunctionYes = c.Boolean(nullable: false),
                        DiabetesYes = c.Boolean(nullable: false),
                        PeripheralVascularDiseaseNo = c.Boolean(nullable: false),
                        PeripheralVascularDiseaseLimitFunctionNo = c.Boolean(nullable: false),
                        PeripheralVascularDiseaseLimitFunctionYes = c.Boolean(nullable: false),
                        PeripheralVascularDiseaseYes = c.Boolean(nullable: false),
                        ChronicObstructivePulmonaryDiseaseNo = c.Boolean(nullable: false),
                        ChronicObstructivePulmonaryDiseaseLimitFunctionNo = c.Boolean(nullable: false),
                        ChronicObstructivePulmonaryDiseaseLimitFunctionYes = c.Boolean(nullable: false),
                        ChronicObstructivePulmonaryDiseaseYes = c.Boolean(nullable: false),
                        CoranaryArteryDiseaseNo = c.Boolean(nullable: false),
                        CoranaryArteryDiseaseLimitFunctionNo = c.Boolean(nullable: false),
                        CoranaryArteryDiseaseLimitFunctionYes = c.Boolean(nullable: false),
                        CoranaryArteryDiseaseYes = c.Boolean(nullable: false),
                        StrokeNo = c.Boolean(nullable: false),
                        StrokeLimitFunctionNo = c.Boolean(nullable: false),
                        StrokeLimitFunctionYes = c.Boolean(nullable: false),
                        StrokeYes = c.Boolean(nullable: false),
                        HighBloodPressureNo = c.Boolean(nullable: false),
                        HighBloodPressureLimitFunctionNo = c.Boolean(nullable: false),
                        HighBloodPressureLimitFunctionYes = c.Boolean(nullable: false),
                        HighBloodPressureYes = c.Boolean(nullable: false),
                        HighCholesterolNo = c.Boolean(nullable: false),
                        HighColesterolLimitFunctionNo = c.Boolean(nullable: false),
                        HighColesterolLimitFunctionYes = c.Boolean(nullable: false),
                        HighCholesterolYes = c.Boolean(nullable: false),
                        HadBackProbInvestigatedNo = c.Boolean(nullable: false),
                        InvestigatedDateEMGNerveConduction = c.String(maxLength: 255),
                        InvestigatedEMGNerveConduction = c.Boolean(nullable: false),
                        InvestigatedDateBoneScan = c.String(maxLength: 255),
                        InvestigatedBoneScan = c.Boolean(nullable: false),
                        InvestigatedDateMRI = c.String(maxLength: 255),
                        InvestigatedMRI = c.Boolean(nullable: false),
                        InvestigatedDateCTScan = c.String(maxLength: 255),
                        InvestigatedCTScan = c.Boolean(nullable: false),
                        InvestigatedDateXRay = c.String(maxLength: 255),
                        InvestigatedXRay = c.Boolean(nullable: false),
                        HadBackProbInvestigatedYes = c.Boolean(nullable: false),
                        TriedOther = c.String(maxLength: 255),
                        AcupunctureNoBenefit = c.Boolean(nullable: false),
                        AcupunctureHelpful = c.Boolean(nullable: false),
                        MassageNoBenefit = c.Boolean(nullable: false),
                        MassageHelpful = c.Boolean(nullable: false),
                        PhysiotherapyNoBenefit = c.Boolean(nullable: false),
                        PhysiotherapyHelpful = c.Boolean(nullable: false),
                        ChiropracticNoBenefit = c.Boolean(nullable: false),
                        ChiropracticHelpful = c.Boolean(nullable: false),
                        HowLongSleepComfortably = c.String(maxLength: 255),
                        HowLongWalkComfortably = c.String(maxLength: 255),
                        HowLongStandComfortably = c.String(maxLength: 255),
                        HowLongSitComfortably = c.String(maxLength: 255),
                        GivenUpRecActivitiesBecauseOfPain = c.String(maxLength: 255),
                        ExerciseTwiceOrMorePerWeek = c.Boolean(nullable: false),
                        ExerciseOnceOrLessPerWeek = c.Boolean(nullable: false),
                        ExerciseNever = c.Boolean(nullable: false),
                        ExerciseNeverBecauseLowBackPain = c.Boolean(nullable: false),
                        JobMentallyDemandingNo = c.Boolean(nullable: false),
                        JobMentallyDemandingYes = c.Boolean(nullable: false),
                        JobPhysicallyDemandingNo = c.Boolean(nullable: false),
                        JobPhysicallyDemandingDesc = c.String(maxLength: 255),
                        JobPhysicallyDemandingYes = c.Boolean(nullable: false),
                        WorkingOther = c.String(maxLength: 255),
                        Retired = c.Boolean(nullable: false),
                        Student = c.Boolean(nullable: false),
                        OnDisabilityBenefits = c.Boolean(nullable: false),
                        ModifiedDuties = c.Boolean(nullable: false),
                        NotEmployed = c.Boolean(nullable: false),
                        CurrentlyWorking = c.Boolean(nullable: false),
                        WorkDesc = c.String(maxLength: 255),
                        MedicationOther = c.String(maxLength: 255),
                        MedicationWhenStartHydromorphone = c.String(maxLength: 255),
                        MedicationQuantityHydromorphone = c.String(maxLength: 255),
                        MedicationDoseHydromorphone = c.String(maxLength: 255),
                        MedicationWhenStartOxycontinOrMorphine = c.String(maxLength: 255),
                        MedicationQuantityOxycontinOrMorphine = c.String(maxLength: 255),
                        MedicationDoseOxycontinOrMorphine = c.String(maxLength: 255),
                        MedicationWhenStartPercocet = c.String(maxLength: 255),
                        MedicationQuantityPercocet = c.String(maxLength: 255),
                        MedicationDosePercocet = c.String(maxLength: 255),
                        MedicationWhenStartTylenol3Or4 = c.String(maxLength: 255),
                        MedicationQuantityTylenol3Or4 = c.String(maxLength: 255),
                        MedicationDoseTylenol3Or4 = c.String(maxLength: 255),
                        MedicationWhenStartPrescriptionAntiInflammatory = c.String(maxLength: 255),
                        MedicationQuantityPrescriptionAntiInflammatory = c.String(maxLength: 255),
                        MedicationDosePrescriptionAntiInflammatory = c.String(maxLength: 255),
                        MedicationWhenStartTylenolOrOtherOTC = c.String(maxLength: 255),
                        MedicationQuantityTylenolOrOtherOTC = c.String(maxLength: 255),
                        MedicationDoseTylenolOrOtherOTC = c.String(maxLength: 255),
                        BladderChangesNo = c.Boolean(nullable: false),
                        BladderChanges = c.String(maxLength: 255),
                        BladderChangesYes = c.Boolean(nullable: false),
                        MakesSymptomsBetter = c.String(maxLength: 255),
                        MakesSymptomsWorse = c.String(maxLength: 255),
                        PainIsGettingWorse = c.Boolean(nullable: false),
                        PainIsStayingTheSame = c.Boolean(nullable: false),
                        PainIsImproving = c.Boolean(nullable: false),
                        WeaknessInLegOrFoot = c.String(maxLength: 255),
                        NumbLegOrFoot = c.String(maxLength: 255),
                        LegPain = c.String(maxLength: 255),
                        LowBackPain = c.String(maxLength: 255),
                        LegPainAtWorst = c.String(maxLength: 255),
                        LegPainAtBest = c.String(maxLength: 255),
                        BackPainAtWorst = c.String(maxLength: 255),
                        BackPainAtBest = c.String(maxLength: 255),
                        CurrentlyInvolvedInNoClaim = c.Boolean(nullable: false),
                        CurrentlyInvolvedInWorersCompensation = c.Boolean(nullable: false),
                        CurrentlyInvolvedInInsuranceClaim = c.Boolean(nullable: false),
                        CurrentlyInvolvedInLegalAction = c.Boolean(nullable: false),
                        HowLongCurrentEpNA = c.Boolean(nullable: false),
                        HowLongCurrentEpGreaterThan12months = c.Boolean(nullable: false),
                        HowLongCurrentEp6to12months = c.Boolean(nullable: false),
                        HowLongCurrentEp3to6months = c.Boolean(nullable: false),
                        HowLongCurrentEp6to12weeks = c.Boolean(nullable: false),
                        HowLongCurrentEpLessThan6weeks = c.Boolean(nullable: false),
                        HadSurgeryForBackProbNo = c.Boolean(nullable: false),
                        HadSurgeryForBackProbDescribe = c.String(maxLength: 255),
                        HadSurgeryForBackProbYes = c.Boolean(nullable: false),
                        PrevHistOfBackProbNo = c.Boolean(nullable: false),
                        PrevHistOfBackProbDescribe = c.String(maxLength: 255),
                        PrevHistOfBackProbYes = c.Boolean(nullable: false),
                        BackProbStartNoSpecificCause = c.Boolean(nullable: false),
                        BackProbStartAccident = c.Boolean(nullable: false),
                        BackProbStartInury = c.Boolean(nullable: false),
                        WorstPainStopEverNo = c.Boolean(nullable: false),
                        WorstPainStopEverYes = c.Boolean(nullable: false),
                        WorstPainEqual = c.Boolean(nullable: false),
                        WorstPainLeg = c.Boolean(nullable: false),
                        WorstPainBack = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.IDNo);
            
        }
        
        /// <summary>
        /// Down runs all of its AddColumn calls first and all of its DropColumn calls after them,
        /// with no renames, no SQL and no copying of data in between. Each AddColumn needs the
        /// table to exist and the prefixed name to be absent. Each DropColumn needs its column to
        /// be present. A table that differs from Up's shape in any of these names stops Down at
        /// that call. The columns from IDNo through DateModified, along with ARGICRecardDone,
        /// TypicalActivities, TypicalProcedures, WorkDuties, ReviewNotesFuture and
        /// WorkCompClaimNumber, are never named here and keep their Up definitions.
        /// </summary>
        public override void Down()
        {
            // The first three additions are strings with no maxLength, whereas Up capped
            // NewCategory, FaxNumber and FaxRecipientName at 50, 50 and 255. After Down, a
            // 300-character recipient name that FaxRecipientName refused can be stored in
            // txtFaxRecipientName. The new columns are nullable, so rows that already exist get
            // NULL in them.
            AddColumn("dbo.brisatraintakeform", "txtNewCategory", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtFaxNumber", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtFaxRecipientName", c => c.String());
            // Each boolean addition from here on is nullable: false with no default value given in
            // the call, just as its unprefixed partner was declared in Up. Every prefixed flag
            // pairs by name with one Up column, for example rbBothersomeExtremely with
            // BothersomeExtremely. Nothing moves values between the pair, so the answer held in
            // the old column is lost when that column is dropped further down.
            AddColumn("dbo.brisatraintakeform", "rbBothersomeExtremely", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbBothersomeVeryMuch", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbBothersomeModerately", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbBothersomeSlightly", c => c.Boolean(nullable: false));
            // rbBothersomeNotAtAll closes a group of five flags for one question. Each flag is its
            // own bit column, and this migration adds no constraint tying them together. A row can
            // therefore have none, one or all five set to true.
            AddColumn("dbo.brisatraintakeform", "rbBothersomeNotAtAll", c => c.Boolean(nullable: false));
            // Eight statements follow, each with exactly two flags, a Disagree column and then an
            // Agree column: StoppedEnjoying, NeverGetBetter, WorriedThoughts,
            // NotSafeToBePhysicallyActive, DressedSlowly, OnlyWalkedShortDist,
            // PainInShoulderOrNeck and BackPainSpreadToLegs. That makes sixteen columns. A row
            // with both flags false looks the same in the table as a statement with no answer.
            AddColumn("dbo.brisatraintakeform", "rbStoppedEnjoyingDisagree", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbStoppedEnjoyingAgree", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbNeverGetBetterDisagree", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbNeverGetBetterAgree", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbWorriedThoughtsDisagree", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbWorriedThoughtsAgree", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbNotSafeToBePhysicallyActiveDisagree", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbNotSafeToBePhysicallyActiveAgree", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbDressedSlowlyDisagree", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbDressedSlowlyAgree", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbOnlyWalkedShortDistDisagree", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbOnlyWalkedShortDistAgree", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbPainInShoulderOrNeckDisagree", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbPainInShoulderOrNeckAgree", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbBackPainSpreadToLegsDisagree", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbBackPainSpreadToLegsAgree", c => c.Boolean(nullable: false));
            // From here through the pain intensity flags come ten groups of six flags each, sixty
            // columns in all. The groups are travel, social, SexLife, sleep, standing, sitting,
            // walking, lifting, personal care and pain intensity. Each group adds its six names in
            // the same order its Up columns were declared.
            AddColumn("dbo.brisatraintakeform", "rbODITravelNone", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODITravelLessThanThirtyMinutes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODITravelLessThanOneHour", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODITravelOverTwoHoursManagable", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODITravelAnywhereWithExtraPain", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODITravelAnywhere", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISocialNone", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISocialRestrictedToHome", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISocialRestricted", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISocialNoSignificantEffect", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISocialButIncreasesPain", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISocialNormal", c => c.Boolean(nullable: false));
            // The SexLife group sits between the social and sleep groups and also has six flags.
            // Its names carry no ODI prefix, either here or in the matching drops, so a search on
            // that prefix finds only fifty-four of the sixty columns in this block.
            AddColumn("dbo.brisatraintakeform", "rbSexLifeNone", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbSexLifeNearlyAbsent", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbSexLifeSeverelyRestrictedByPain", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbSexLifeNormalButVeryPainful", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbSexLifeNormalWithExtraPain", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbSexLifeNormal", c => c.Boolean(nullable: false));
            // The sleep group, like the others, records only which flags are true. The durations
            // in names such as rbODISleepLessThanTwoHours are never stored as numbers, so no
            // column in this table can be compared against an hour count.
            AddColumn("dbo.brisatraintakeform", "rbODISleepNone", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISleepLessThanTwoHours", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISleepLessThanFourHours", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISleepLessThanSixHours", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISleepOccasionallyDistrubed", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISleepNeverDisturbed", c => c.Boolean(nullable: false));
            // The standing group's last two flags are rbODIStandingWithExtraPain and
            // rbODIStandingYes. The matching travel, lifting and sitting groups end the same way,
            // with a with-extra-pain flag followed by a plain one.
            AddColumn("dbo.brisatraintakeform", "rbODIStandingNone", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIStandingTenMinutesOrLess", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIStandingThirtyMinutesOrLess", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIStandingOneHourOrLess", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIStandingWithExtraPain", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIStandingYes", c => c.Boolean(nullable: false));
            // The sitting names do not follow the standing names one for one. The thirty-minute
            // flag here is rbODISittingYesThirtyMinutesOrLess, not a name made by swapping
            // Standing for Sitting in rbODIStandingThirtyMinutesOrLess. A name built that way
            // would point at a column that does not exist.
            AddColumn("dbo.brisatraintakeform", "rbODISittingNone", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISittingTenMinutesOrLess", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISittingYesThirtyMinutesOrLess", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISittingOneHourOrLess", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISittingOnlyFaveChair", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODISittingYes", c => c.Boolean(nullable: false));
            // Three walking flags mention miles in their names, but each is only a bit. No
            // distance value is kept, so a query about how far someone can walk can only test
            // which of the six flags is true.
            AddColumn("dbo.brisatraintakeform", "rbODIWalkingNoneOnlyCrawl", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIWalkingOnlyWithStickOrCrutches", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIWalkingQuarterOrLessMiles", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIWalkingHalfOrLessMiles", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIWalkingOneOrLessMiles", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIWalkingNoPain", c => c.Boolean(nullable: false));
            // The lifting group uses the stem ODILifing, here and in Up alike. Any code or query
            // that reaches these columns by name has to use that exact stem, because a different
            // spelling names no column in this table.
            AddColumn("dbo.brisatraintakeform", "rbODILifingNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODILifingOnlyVeryLight", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODILifingOnlyLightConvenientlyPositioned", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODILifingOnlyConvenientlyPositioned", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODILifingYesWithExtraPain", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODILifingYes", c => c.Boolean(nullable: false));
            // The six personal care flags follow the same pattern as the groups before them:
            // independent non-null bits with no rule that exactly one is true.
            AddColumn("dbo.brisatraintakeform", "rbODIPersonalCareAbsent", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIPersonalCareNeedHelpMostly", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIPersonalCareNeedLittleHelp", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIPersonalCarePainfulSlowAndCareful", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIPersonalCareVeryPainful", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIPersonalCareNormal", c => c.Boolean(nullable: false));
            // The pain intensity group closes the sixty-flag block. Its stem is ODIPainIntesity,
            // and the drop of each matching Up column further down uses the same stem, so this
            // group and its drops stay consistent.
            AddColumn("dbo.brisatraintakeform", "rbODIPainIntesityWorst", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIPainIntesityVerySevere", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIPainIntesityFairlySevere", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIPainIntesityModerate", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIPainIntesityVeryMild", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbODIPainIntesityNone", c => c.Boolean(nullable: false));
            // Six groups of six flags follow, thirty-six columns in all, for PreventDisability,
            // Exercise, UsualJob, SleepComfy, HouseOrYardActivities and Relief. Each group starts
            // with an NA flag and then five ExtremelyLikely to NotLikely flags. The NA flag is a
            // separate bit, so it can be true at the same time as a likelihood flag.
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedPreventDisabilityNA", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedPreventDisabilityExtremelyLikely", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedPreventDisabilityVeryLikely", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedPreventDisabilitySomewhatLikely", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedPreventDisabilitySlightlyLikely", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedPreventDisabilityNotLikely", c => c.Boolean(nullable: false));
            // Like every ResultsExpected group, the exercise group is added as six adjacent calls
            // in the same order as its Up columns. This keeps the matching drops in step with
            // these additions.
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedExerciseNA", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedExerciseExtremelyLikely", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedExerciseVeryLikely", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedExerciseSomewhatLikely", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedExerciseSlightlyLikely", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedExerciseNotLikely", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedUsualJobNA", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedUsualJobExtremelyLikely", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedUsualJobVeryLikely", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedUsualJobSomewhatLikely", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedUsualJobSlightlyLikely", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedUsualJobNotLikely", c => c.Boolean(nullable: false));
            // The SleepComfy group is stored only as six bits. It has no link to
            // txtHowLongSleepComfortably, which is added later as free text, so the two can hold
            // answers that disagree.
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedSleepComfyNA", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedSleepComfyExtremelyLikely", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedSleepComfyVeryLikely", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedSleepComfySomewhatLikely", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedSleepComfySlightlyLikely", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedSleepComfyNotLikely", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedHouseOrYardActivitiesNA", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedHouseOrYardActivitiesExtremelyLikely", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedHouseOrYardActivitiesVeryLikely", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedHouseOrYardActivitiesSomewhatLikely", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedHouseOrYardActivitiesSlightlyLikely", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedHouseOrYardActivitiesNotLikely", c => c.Boolean(nullable: false));
            // The Relief group is the last of the six ResultsExpected groups. After it, Down
            // switches from pure flag groups to a pattern of two flags with a text column between
            // them.
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedReliefNA", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedReliefExtremelyLikely", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedReliefVeryLikely", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedReliefSomewhatLikely", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedReliefSlightlyLikely", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbResultsExpectedReliefNotLikely", c => c.Boolean(nullable: false));
            // Smoke follows a No flag, text, Yes flag shape. Allergies, BladderChanges,
            // JobPhysicallyDemanding, HadSurgeryForBackProb and PrevHistOfBackProb use the same
            // shape. The text column is nullable and has no length cap, unlike SmokeHowMuch in Up,
            // which was limited to 255 characters.
            AddColumn("dbo.brisatraintakeform", "rbSmokeNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "txtSmokeHowMuch", c => c.String());
            AddColumn("dbo.brisatraintakeform", "rbSmokeYes", c => c.Boolean(nullable: false));
            // In the allergies group, a 300-character description that AllergiesDescribe (255) in
            // Up could not hold fits into txtAllergiesDescribe. Writing the same text back into an
            // Up-shaped table would again be rejected by the database.
            AddColumn("dbo.brisatraintakeform", "rbAllergiesNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "txtAllergiesDescribe", c => c.String());
            AddColumn("dbo.brisatraintakeform", "rbAllergiesYes", c => c.Boolean(nullable: false));
            // Three standalone text columns follow: SurgicalProcedures, Medications and
            // TreatedOther. In Up each was capped at 255 characters. Here none has a length limit,
            // and each accepts NULL.
            AddColumn("dbo.brisatraintakeform", "txtSurgicalProcedures", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedications", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtTreatedOther", c => c.String());
            // Eighteen conditions follow, from Psoriasis to high cholesterol, each with four
            // flags: No, LimitFunctionNo, LimitFunctionYes and Yes. That makes seventy-two
            // columns, added in the same four-step order for every condition.
            AddColumn("dbo.brisatraintakeform", "rbPsoriasisNo", c => c.Boolean(nullable: false));
            // The LimitFunction pair is independent of the outer No and Yes flags. As far as the
            // table is concerned, a row can have rbPsoriasisNo and rbPsoriasisLimitFunctionYes
            // both true, since no constraint relates the four bits.
            AddColumn("dbo.brisatraintakeform", "rbPsoriasisLimitFunctionNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbPsoriasisLimitFunctionYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbPsoriasisYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbInflammatoryBowelDiseaseNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbInflammatoryBowelDiseaseLimitFunctionNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbInflammatoryBowelDiseaseLimitFunctionYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbInflammatoryBowelDiseaseYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbRheumatoidArthritisNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbRheumatoidArthritisLimitFunctionNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbRheumatoidArthritisLimitFunctionYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbRheumatoidArthritisYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbOsteoarthritisNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbOsteoarthritisLimitFunctionNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbOsteoarthritisLimitFunctionYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbOsteoarthritisYes", c => c.Boolean(nullable: false));
            // rbAnxietyBipoOCDOrPanicDisorder and its three siblings reuse the Up stem exactly.
            // The four matching drops name AnxietyBipoOCDOrPanicDisorder with the same suffixes in
            // the same order.
            AddColumn("dbo.brisatraintakeform", "rbAnxietyBipoOCDOrPanicDisorderNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbAnxietyBipoOCDOrPanicDisorderLimitFunctionNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbAnxietyBipoOCDOrPanicDisorderLimitFunctionYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbAnxietyBipoOCDOrPanicDisorderYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbDepressionNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbDepressionLimitFunctionNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbDepressionLimitFunctionYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbDepressionYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbCancerNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbCancerLimitFunctionNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbCancerLimitFunctionYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbCancerYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbAnaemiaOrOtherBloodDiseaseNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbAnaemiaOrOtherBloodDiseaseLimitFunctionNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbAnaemiaOrOtherBloodDiseaseLimitFunctionYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbAnaemiaOrOtherBloodDiseaseYes", c => c.Boolean(nullable: false));
            // The stem UlverOrStocmachDisease appears here exactly as it does in Up and in the
            // drops. Renaming it in only one of those places makes the DropColumn call for that
            // name fail.
            AddColumn("dbo.brisatraintakeform", "rbUlverOrStocmachDiseaseNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbUlverOrStocmachDiseaseLimitFunctionNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbUlverOrStocmachDiseaseLimitFunctionYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbUlverOrStocmachDiseaseYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbLiverDiseaseNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbLiverDiseaseLimitFunctionNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbLiverDiseaseLimitFunctionYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbLiverDiseaseYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbKidneyDiseaseNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbKidneyDiseaseLimitFunctionNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbKidneyDiseaseLimitFunctionYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbKidneyDiseaseYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbDiabetesNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbDiabetesLimitFunctionNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbDiabetesLimitFunctionYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbDiabetesYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbPeripheralVascularDiseaseNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbPeripheralVascularDiseaseLimitFunctionNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbPeripheralVascularDiseaseLimitFunctionYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbPeripheralVascularDiseaseYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbChronicObstructivePulmonaryDiseaseNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbChronicObstructivePulmonaryDiseaseLimitFunctionNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbChronicObstructivePulmonaryDiseaseLimitFunctionYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbChronicObstructivePulmonaryDiseaseYes", c => c.Boolean(nullable: false));
            // The stem CoranaryArteryDisease is shared unchanged by all four additions and all
            // four matching drops.
            AddColumn("dbo.brisatraintakeform", "rbCoranaryArteryDiseaseNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbCoranaryArteryDiseaseLimitFunctionNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbCoranaryArteryDiseaseLimitFunctionYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbCoranaryArteryDiseaseYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbStrokeNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbStrokeLimitFunctionNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbStrokeLimitFunctionYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbStrokeYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbHighBloodPressureNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbHighBloodPressureLimitFunctionNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbHighBloodPressureLimitFunctionYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbHighBloodPressureYes", c => c.Boolean(nullable: false));
            // The four high cholesterol flags do not share a single stem. The outer No and Yes
            // flags use HighCholesterol, while the LimitFunction pair uses HighColesterol, as in
            // Up. A lookup by either stem alone finds only two of the four columns.
            AddColumn("dbo.brisatraintakeform", "rbHighCholesterolNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbHighColesterolLimitFunctionNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbHighColesterolLimitFunctionYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbHighCholesterolYes", c => c.Boolean(nullable: false));
            // The investigation block opens with a No flag and closes with a Yes flag. Between
            // them are five tests, EMGNerveConduction, BoneScan, MRI, CTScan and XRay, and each
            // test adds a text date column followed by a flag.
            AddColumn("dbo.brisatraintakeform", "rbHadBackProbInvestigatedNo", c => c.Boolean(nullable: false));
            // The investigation dates are text columns, both in Up (255 characters) and here. The
            // database keeps whatever was typed, so it neither checks the dates nor sorts them in
            // date order.
            AddColumn("dbo.brisatraintakeform", "txtInvestigatedDateEMGNerveConduction", c => c.String());
            // The test flags use a cb prefix while the Yes and No flags around them use rb. Only
            // the column name differs. All of them are non-null booleans declared in the same way.
            AddColumn("dbo.brisatraintakeform", "cbInvestigatedEMGNerveConduction", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "txtInvestigatedDateBoneScan", c => c.String());
            AddColumn("dbo.brisatraintakeform", "cbInvestigatedBoneScan", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "txtInvestigatedDateMRI", c => c.String());
            AddColumn("dbo.brisatraintakeform", "cbInvestigatedMRI", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "txtInvestigatedDateCTScan", c => c.String());
            AddColumn("dbo.brisatraintakeform", "cbInvestigatedCTScan", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "txtInvestigatedDateXRay", c => c.String());
            AddColumn("dbo.brisatraintakeform", "cbInvestigatedXRay", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbHadBackProbInvestigatedYes", c => c.Boolean(nullable: false));
            // txtTriedOther is one free-text column. Four treatments follow, Acupuncture, Massage,
            // Physiotherapy and Chiropractic, each with a NoBenefit flag and then a Helpful flag.
            AddColumn("dbo.brisatraintakeform", "txtTriedOther", c => c.String());
            AddColumn("dbo.brisatraintakeform", "rbAcupunctureNoBenefit", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbAcupunctureHelpful", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbMassageNoBenefit", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbMassageHelpful", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbPhysiotherapyNoBenefit", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbPhysiotherapyHelpful", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbChiropracticNoBenefit", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbChiropracticHelpful", c => c.Boolean(nullable: false));
            // The HowLong answers and txtGivenUpRecActivitiesBecauseOfPain are text, not numbers.
            // Entries such as "20 min" and "1 hour" are both stored as typed, and no column
            // compares or adds them.
            AddColumn("dbo.brisatraintakeform", "txtHowLongSleepComfortably", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtHowLongWalkComfortably", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtHowLongStandComfortably", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtHowLongSitComfortably", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtGivenUpRecActivitiesBecauseOfPain", c => c.String());
            // The four exercise flags are independent bits. A row can have both rbExerciseNever
            // and rbExerciseNeverBecauseLowBackPain true, because nothing here ties them together.
            AddColumn("dbo.brisatraintakeform", "rbExerciseTwiceOrMorePerWeek", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbExerciseOnceOrLessPerWeek", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbExerciseNever", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbExerciseNeverBecauseLowBackPain", c => c.Boolean(nullable: false));
            // The mentally demanding question has just a No and Yes pair. The physically demanding
            // question adds txtJobPhysicallyDemandingDesc between its two flags, following the No
            // flag, text, Yes flag shape.
            AddColumn("dbo.brisatraintakeform", "rbJobMentallyDemandingNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbJobMentallyDemandingYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbJobPhysicallyDemandingNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "txtJobPhysicallyDemandingDesc", c => c.String());
            AddColumn("dbo.brisatraintakeform", "rbJobPhysicallyDemandingYes", c => c.Boolean(nullable: false));
            // txtWorkingOther comes before six work status flags: Retired, Student,
            // OnDisabilityBenefits, ModifiedDuties, NotEmployed and CurrentlyWorking. These are
            // separate bits, so combinations such as Student together with CurrentlyWorking fit
            // the schema.
            AddColumn("dbo.brisatraintakeform", "txtWorkingOther", c => c.String());
            AddColumn("dbo.brisatraintakeform", "rbRetired", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbStudent", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbOnDisabilityBenefits", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbModifiedDuties", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbNotEmployed", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbCurrentlyWorking", c => c.Boolean(nullable: false));
            // txtWorkDesc closes the work block. Like every txt column Down adds, it is an
            // uncapped nullable string.
            AddColumn("dbo.brisatraintakeform", "txtWorkDesc", c => c.String());
            // txtMedicationOther is followed by six named medications. Each has three text columns
            // in the fixed order WhenStart, Quantity, Dose, which gives eighteen columns plus this
            // one.
            AddColumn("dbo.brisatraintakeform", "txtMedicationOther", c => c.String());
            // Quantity and dose are text, so an entry such as "2 x 10 mg" is stored as typed. No
            // column holds a numeric amount that a query could add up.
            AddColumn("dbo.brisatraintakeform", "txtMedicationWhenStartHydromorphone", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationQuantityHydromorphone", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationDoseHydromorphone", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationWhenStartOxycontinOrMorphine", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationQuantityOxycontinOrMorphine", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationDoseOxycontinOrMorphine", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationWhenStartPercocet", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationQuantityPercocet", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationDosePercocet", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationWhenStartTylenol3Or4", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationQuantityTylenol3Or4", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationDoseTylenol3Or4", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationWhenStartPrescriptionAntiInflammatory", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationQuantityPrescriptionAntiInflammatory", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationDosePrescriptionAntiInflammatory", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationWhenStartTylenolOrOtherOTC", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationQuantityTylenolOrOtherOTC", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMedicationDoseTylenolOrOtherOTC", c => c.String());
            // rbBladderChangesNo and rbBladderChangesYes surround the uncapped txtBladderChanges,
            // just as BladderChanges in Up sat between its flags with a 255-character cap.
            AddColumn("dbo.brisatraintakeform", "rbBladderChangesNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "txtBladderChanges", c => c.String());
            AddColumn("dbo.brisatraintakeform", "rbBladderChangesYes", c => c.Boolean(nullable: false));
            // Two uncapped free-text columns record what makes symptoms better and what makes them
            // worse. They replace MakesSymptomsBetter and MakesSymptomsWorse, which were limited
            // to 255 characters.
            AddColumn("dbo.brisatraintakeform", "txtMakesSymptomsBetter", c => c.String());
            AddColumn("dbo.brisatraintakeform", "txtMakesSymptomsWorse", c => c.String());
            // Three independent trend flags follow: getting worse, staying the same and improving.
            // The table allows any mix of them to be true.
            AddColumn("dbo.brisatraintakeform", "rbPainIsGettingWorse", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbPainIsStayingTheSame", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbPainIsImproving", c => c.Boolean(nullable: false));
            // Eight sel columns follow, for leg or foot weakness, numbness, leg pain, low back
            // pain, and worst and best leg and back pain. All eight are strings here and in Up. If
            // digits are kept in them, SQL comparison is textual, so "10" sorts before "7".
            AddColumn("dbo.brisatraintakeform", "selWeaknessInLegOrFoot", c => c.String());
            AddColumn("dbo.brisatraintakeform", "selNumbLegOrFoot", c => c.String());
            AddColumn("dbo.brisatraintakeform", "selLegPain", c => c.String());
            AddColumn("dbo.brisatraintakeform", "selLowBackPain", c => c.String());
            AddColumn("dbo.brisatraintakeform", "selLegPainAtWorst", c => c.String());
            AddColumn("dbo.brisatraintakeform", "selLegPainAtBest", c => c.String());
            AddColumn("dbo.brisatraintakeform", "selBackPainAtWorst", c => c.String());
            AddColumn("dbo.brisatraintakeform", "selBackPainAtBest", c => c.String());
            // The four claim flags use the cb prefix and are separate bits. rbCurrentlyInvolvedIn
            // is not used. A row can set cbCurrentlyInvolvedInNoClaim together with another claim
            // flag, since no rule in the schema stops that.
            AddColumn("dbo.brisatraintakeform", "cbCurrentlyInvolvedInNoClaim", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "cbCurrentlyInvolvedInWorersCompensation", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "cbCurrentlyInvolvedInInsuranceClaim", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "cbCurrentlyInvolvedInLegalAction", c => c.Boolean(nullable: false));
            // The current episode is recorded by six flags, NA plus five duration bands from
            // GreaterThan12months to LessThan6weeks. As with the other groups, only bits are
            // stored, with no duration value.
            AddColumn("dbo.brisatraintakeform", "rbHowLongCurrentEpNA", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbHowLongCurrentEpGreaterThan12months", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbHowLongCurrentEp6to12months", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbHowLongCurrentEp3to6months", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbHowLongCurrentEp6to12weeks", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbHowLongCurrentEpLessThan6weeks", c => c.Boolean(nullable: false));
            // The surgery question has the No flag, text, Yes flag shape, with
            // txtHadSurgeryForBackProbDescribe as an uncapped nullable string between the two
            // flags.
            AddColumn("dbo.brisatraintakeform", "rbHadSurgeryForBackProbNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "txtHadSurgeryForBackProbDescribe", c => c.String());
            AddColumn("dbo.brisatraintakeform", "rbHadSurgeryForBackProbYes", c => c.Boolean(nullable: false));
            // The previous history question repeats that shape, with txtPrevHistOfBackProbDescribe
            // between rbPrevHistOfBackProbNo and rbPrevHistOfBackProbYes.
            AddColumn("dbo.brisatraintakeform", "rbPrevHistOfBackProbNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "txtPrevHistOfBackProbDescribe", c => c.String());
            AddColumn("dbo.brisatraintakeform", "rbPrevHistOfBackProbYes", c => c.Boolean(nullable: false));
            // Three flags record how the problem started: NoSpecificCause, Accident and the stem
            // Inury. The drop further down uses BackProbStartInury with exactly that spelling.
            AddColumn("dbo.brisatraintakeform", "rbBackProbStartNoSpecificCause", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbBackProbStartAccident", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbBackProbStartInury", c => c.Boolean(nullable: false));
            // The WorstPainStopEver pair is two separate bits, so both false, both true or either
            // one alone are all valid in the table.
            AddColumn("dbo.brisatraintakeform", "rbWorstPainStopEverNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbWorstPainStopEverYes", c => c.Boolean(nullable: false));
            // The last three additions say where the worst pain is: Equal, Leg or Back. Like the
            // groups above, they are independent non-null bits.
            AddColumn("dbo.brisatraintakeform", "rbWorstPainEqual", c => c.Boolean(nullable: false));
            AddColumn("dbo.brisatraintakeform", "rbWorstPainLeg", c => c.Boolean(nullable: false));
            // This is the last addition. The drops run only after it, so if any AddColumn above
            // fails, Down stops before it drops anything and the Up columns still hold their
            // values.
            AddColumn("dbo.brisatraintakeform", "rbWorstPainBack", c => c.Boolean(nullable: false));
            // Address and PhoneNumber are the only drops with no prefixed column added for them.
            // After Down, the table has no column by either name, and their values are gone.
            DropColumn("dbo.brisatraintakeform", "Address");
            DropColumn("dbo.brisatraintakeform", "PhoneNumber");
            // From NewCategory on, every drop names an added column without its prefix, in the
            // same order as the additions. So the nth drop from here matches the nth AddColumn,
            // which makes it possible to check the two lists against each other row by row.
            DropColumn("dbo.brisatraintakeform", "NewCategory");
            DropColumn("dbo.brisatraintakeform", "FaxNumber");
            DropColumn("dbo.brisatraintakeform", "FaxRecipientName");
            // Dropping a column discards its values for every row. Because the prefixed partner
            // added above starts out empty, answers kept in BothersomeExtremely do not show up in
            // rbBothersomeExtremely after Down.
            DropColumn("dbo.brisatraintakeform", "BothersomeExtremely");
            DropColumn("dbo.brisatraintakeform", "BothersomeVeryMuch");
            DropColumn("dbo.brisatraintakeform", "BothersomeModerately");
            DropColumn("dbo.brisatraintakeform", "BothersomeSlightly");
            DropColumn("dbo.brisatraintakeform", "BothersomeNotAtAll");
            // The eight Disagree and Agree pairs are dropped in the same Disagree-then-Agree order
            // in which their prefixed partners were added.
            DropColumn("dbo.brisatraintakeform", "StoppedEnjoyingDisagree");
            DropColumn("dbo.brisatraintakeform", "StoppedEnjoyingAgree");
            DropColumn("dbo.brisatraintakeform", "NeverGetBetterDisagree");
            DropColumn("dbo.brisatraintakeform", "NeverGetBetterAgree");
            DropColumn("dbo.brisatraintakeform", "WorriedThoughtsDisagree");
            DropColumn("dbo.brisatraintakeform", "WorriedThoughtsAgree");
            DropColumn("dbo.brisatraintakeform", "NotSafeToBePhysicallyActiveDisagree");
            DropColumn("dbo.brisatraintakeform", "NotSafeToBePhysicallyActiveAgree");
            DropColumn("dbo.brisatraintakeform", "DressedSlowlyDisagree");
            DropColumn("dbo.brisatraintakeform", "DressedSlowlyAgree");
            DropColumn("dbo.brisatraintakeform", "OnlyWalkedShortDistDisagree");
            DropColumn("dbo.brisatraintakeform", "OnlyWalkedShortDistAgree");
            DropColumn("dbo.brisatraintakeform", "PainInShoulderOrNeckDisagree");
            DropColumn("dbo.brisatraintakeform", "PainInShoulderOrNeckAgree");
            DropColumn("dbo.brisatraintakeform", "BackPainSpreadToLegsDisagree");
            DropColumn("dbo.brisatraintakeform", "BackPainSpreadToLegsAgree");
            // The sixty flag drops from ODITravelNone to ODIPainIntesityNone match the sixty flags
            // added above, including the six SexLife columns that have no ODI prefix.
            DropColumn("dbo.brisatraintakeform", "ODITravelNone");
            DropColumn("dbo.brisatraintakeform", "ODITravelLessThanThirtyMinutes");
            DropColumn("dbo.brisatraintakeform", "ODITravelLessThanOneHour");
            DropColumn("dbo.brisatraintakeform", "ODITravelOverTwoHoursManagable");
            DropColumn("dbo.brisatraintakeform", "ODITravelAnywhereWithExtraPain");
            DropColumn("dbo.brisatraintakeform", "ODITravelAnywhere");
            DropColumn("dbo.brisatraintakeform", "ODISocialNone");
            DropColumn("dbo.brisatraintakeform", "ODISocialRestrictedToHome");
            DropColumn("dbo.brisatraintakeform", "ODISocialRestricted");
            DropColumn("dbo.brisatraintakeform", "ODISocialNoSignificantEffect");
            DropColumn("dbo.brisatraintakeform", "ODISocialButIncreasesPain");
            DropColumn("dbo.brisatraintakeform", "ODISocialNormal");
            DropColumn("dbo.brisatraintakeform", "SexLifeNone");
            DropColumn("dbo.brisatraintakeform", "SexLifeNearlyAbsent");
            DropColumn("dbo.brisatraintakeform", "SexLifeSeverelyRestrictedByPain");
            DropColumn("dbo.brisatraintakeform", "SexLifeNormalButVeryPainful");
            DropColumn("dbo.brisatraintakeform", "SexLifeNormalWithExtraPain");
            DropColumn("dbo.brisatraintakeform", "SexLifeNormal");
            DropColumn("dbo.brisatraintakeform", "ODISleepNone");
            DropColumn("dbo.brisatraintakeform", "ODISleepLessThanTwoHours");
            DropColumn("dbo.brisatraintakeform", "ODISleepLessThanFourHours");
            DropColumn("dbo.brisatraintakeform", "ODISleepLessThanSixHours");
            // DropColumn finds a column only by its exact name, so ODISleepOccasionallyDistrubed
            // must match Up letter for letter. Changing a name here without making the same change
            // in Up makes Down fail on a database that Up built.
            DropColumn("dbo.brisatraintakeform", "ODISleepOccasionallyDistrubed");
            DropColumn("dbo.brisatraintakeform", "ODISleepNeverDisturbed");
            DropColumn("dbo.brisatraintakeform", "ODIStandingNone");
            DropColumn("dbo.brisatraintakeform", "ODIStandingTenMinutesOrLess");
            DropColumn("dbo.brisatraintakeform", "ODIStandingThirtyMinutesOrLess");
            DropColumn("dbo.brisatraintakeform", "ODIStandingOneHourOrLess");
            DropColumn("dbo.brisatraintakeform", "ODIStandingWithExtraPain");
            DropColumn("dbo.brisatraintakeform", "ODIStandingYes");
            DropColumn("dbo.brisatraintakeform", "ODISittingNone");
            DropColumn("dbo.brisatraintakeform", "ODISittingTenMinutesOrLess");
            DropColumn("dbo.brisatraintakeform", "ODISittingYesThirtyMinutesOrLess");
            DropColumn("dbo.brisatraintakeform", "ODISittingOneHourOrLess");
            DropColumn("dbo.brisatraintakeform", "ODISittingOnlyFaveChair");
            DropColumn("dbo.brisatraintakeform", "ODISittingYes");
            DropColumn("dbo.brisatraintakeform", "ODIWalkingNoneOnlyCrawl");
            DropColumn("dbo.brisatraintakeform", "ODIWalkingOnlyWithStickOrCrutches");
            DropColumn("dbo.brisatraintakeform", "ODIWalkingQuarterOrLessMiles");
            DropColumn("dbo.brisatraintakeform", "ODIWalkingHalfOrLessMiles");
            DropColumn("dbo.brisatraintakeform", "ODIWalkingOneOrLessMiles");
            DropColumn("dbo.brisatraintakeform", "ODIWalkingNoPain");
            DropColumn("dbo.brisatraintakeform", "ODILifingNo");
            DropColumn("dbo.brisatraintakeform", "ODILifingOnlyVeryLight");
            // ODILifingOnlyLightConvenientlyPositioned and the other lifting drops keep the
            // ODILifing stem that Up used to create these columns.
            DropColumn("dbo.brisatraintakeform", "ODILifingOnlyLightConvenientlyPositioned");
            DropColumn("dbo.brisatraintakeform", "ODILifingOnlyConvenientlyPositioned");
            DropColumn("dbo.brisatraintakeform", "ODILifingYesWithExtraPain");
            DropColumn("dbo.brisatraintakeform", "ODILifingYes");
            DropColumn("dbo.brisatraintakeform", "ODIPersonalCareAbsent");
            DropColumn("dbo.brisatraintakeform", "ODIPersonalCareNeedHelpMostly");
            DropColumn("dbo.brisatraintakeform", "ODIPersonalCareNeedLittleHelp");
            DropColumn("dbo.brisatraintakeform", "ODIPersonalCarePainfulSlowAndCareful");
            DropColumn("dbo.brisatraintakeform", "ODIPersonalCareVeryPainful");
            DropColumn("dbo.brisatraintakeform", "ODIPersonalCareNormal");
            DropColumn("dbo.brisatraintakeform", "ODIPainIntesityWorst");
            DropColumn("dbo.brisatraintakeform", "ODIPainIntesityVerySevere");
            DropColumn("dbo.brisatraintakeform", "ODIPainIntesityFairlySevere");
            DropColumn("dbo.brisatraintakeform", "ODIPainIntesityModerate");
            DropColumn("dbo.brisatraintakeform", "ODIPainIntesityVeryMild");
            DropColumn("dbo.brisatraintakeform", "ODIPainIntesityNone");
            // Thirty-six ResultsExpected drops follow, six groups of six, each starting with its
            // NA flag, which matches the order of the additions.
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedPreventDisabilityNA");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedPreventDisabilityExtremelyLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedPreventDisabilityVeryLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedPreventDisabilitySomewhatLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedPreventDisabilitySlightlyLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedPreventDisabilityNotLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedExerciseNA");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedExerciseExtremelyLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedExerciseVeryLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedExerciseSomewhatLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedExerciseSlightlyLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedExerciseNotLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedUsualJobNA");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedUsualJobExtremelyLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedUsualJobVeryLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedUsualJobSomewhatLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedUsualJobSlightlyLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedUsualJobNotLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedSleepComfyNA");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedSleepComfyExtremelyLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedSleepComfyVeryLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedSleepComfySomewhatLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedSleepComfySlightlyLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedSleepComfyNotLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedHouseOrYardActivitiesNA");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedHouseOrYardActivitiesExtremelyLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedHouseOrYardActivitiesVeryLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedHouseOrYardActivitiesSomewhatLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedHouseOrYardActivitiesSlightlyLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedHouseOrYardActivitiesNotLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedReliefNA");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedReliefExtremelyLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedReliefVeryLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedReliefSomewhatLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedReliefSlightlyLikely");
            DropColumn("dbo.brisatraintakeform", "ResultsExpectedReliefNotLikely");
            // SmokeHowMuch was a 255-character column. Its values disappear with this drop rather
            // than moving into the uncapped txtSmokeHowMuch.
            DropColumn("dbo.brisatraintakeform", "SmokeNo");
            DropColumn("dbo.brisatraintakeform", "SmokeHowMuch");
            DropColumn("dbo.brisatraintakeform", "SmokeYes");
            DropColumn("dbo.brisatraintakeform", "AllergiesNo");
            DropColumn("dbo.brisatraintakeform", "AllergiesDescribe");
            DropColumn("dbo.brisatraintakeform", "AllergiesYes");
            // SurgicalProcedures, Medications and TreatedOther go with all their free text,
            // leaving only their empty txt partners.
            DropColumn("dbo.brisatraintakeform", "SurgicalProcedures");
            DropColumn("dbo.brisatraintakeform", "Medications");
            DropColumn("dbo.brisatraintakeform", "TreatedOther");
            // Seventy-two condition drops follow, four for each of eighteen conditions, in the No,
            // LimitFunctionNo, LimitFunctionYes, Yes order used when their partners were added.
            DropColumn("dbo.brisatraintakeform", "PsoriasisNo");
            DropColumn("dbo.brisatraintakeform", "PsoriasisLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "PsoriasisLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "PsoriasisYes");
            DropColumn("dbo.brisatraintakeform", "InflammatoryBowelDiseaseNo");
            DropColumn("dbo.brisatraintakeform", "InflammatoryBowelDiseaseLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "InflammatoryBowelDiseaseLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "InflammatoryBowelDiseaseYes");
            DropColumn("dbo.brisatraintakeform", "RheumatoidArthritisNo");
            DropColumn("dbo.brisatraintakeform", "RheumatoidArthritisLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "RheumatoidArthritisLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "RheumatoidArthritisYes");
            DropColumn("dbo.brisatraintakeform", "OsteoarthritisNo");
            DropColumn("dbo.brisatraintakeform", "OsteoarthritisLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "OsteoarthritisLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "OsteoarthritisYes");
            DropColumn("dbo.brisatraintakeform", "AnxietyBipoOCDOrPanicDisorderNo");
            DropColumn("dbo.brisatraintakeform", "AnxietyBipoOCDOrPanicDisorderLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "AnxietyBipoOCDOrPanicDisorderLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "AnxietyBipoOCDOrPanicDisorderYes");
            DropColumn("dbo.brisatraintakeform", "DepressionNo");
            DropColumn("dbo.brisatraintakeform", "DepressionLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "DepressionLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "DepressionYes");
            DropColumn("dbo.brisatraintakeform", "CancerNo");
            DropColumn("dbo.brisatraintakeform", "CancerLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "CancerLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "CancerYes");
            DropColumn("dbo.brisatraintakeform", "AnaemiaOrOtherBloodDiseaseNo");
            DropColumn("dbo.brisatraintakeform", "AnaemiaOrOtherBloodDiseaseLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "AnaemiaOrOtherBloodDiseaseLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "AnaemiaOrOtherBloodDiseaseYes");
            DropColumn("dbo.brisatraintakeform", "UlverOrStocmachDiseaseNo");
            DropColumn("dbo.brisatraintakeform", "UlverOrStocmachDiseaseLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "UlverOrStocmachDiseaseLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "UlverOrStocmachDiseaseYes");
            DropColumn("dbo.brisatraintakeform", "LiverDiseaseNo");
            DropColumn("dbo.brisatraintakeform", "LiverDiseaseLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "LiverDiseaseLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "LiverDiseaseYes");
            DropColumn("dbo.brisatraintakeform", "KidneyDiseaseNo");
            DropColumn("dbo.brisatraintakeform", "KidneyDiseaseLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "KidneyDiseaseLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "KidneyDiseaseYes");
            DropColumn("dbo.brisatraintakeform", "DiabetesNo");
            DropColumn("dbo.brisatraintakeform", "DiabetesLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "DiabetesLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "DiabetesYes");
            DropColumn("dbo.brisatraintakeform", "PeripheralVascularDiseaseNo");
            DropColumn("dbo.brisatraintakeform", "PeripheralVascularDiseaseLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "PeripheralVascularDiseaseLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "PeripheralVascularDiseaseYes");
            DropColumn("dbo.brisatraintakeform", "ChronicObstructivePulmonaryDiseaseNo");
            DropColumn("dbo.brisatraintakeform", "ChronicObstructivePulmonaryDiseaseLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "ChronicObstructivePulmonaryDiseaseLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "ChronicObstructivePulmonaryDiseaseYes");
            DropColumn("dbo.brisatraintakeform", "CoranaryArteryDiseaseNo");
            DropColumn("dbo.brisatraintakeform", "CoranaryArteryDiseaseLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "CoranaryArteryDiseaseLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "CoranaryArteryDiseaseYes");
            DropColumn("dbo.brisatraintakeform", "StrokeNo");
            DropColumn("dbo.brisatraintakeform", "StrokeLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "StrokeLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "StrokeYes");
            DropColumn("dbo.brisatraintakeform", "HighBloodPressureNo");
            DropColumn("dbo.brisatraintakeform", "HighBloodPressureLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "HighBloodPressureLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "HighBloodPressureYes");
            // The high cholesterol drops keep the mixed stems from Up, HighCholesterol for the
            // outer pair and HighColesterol for the LimitFunction pair. A single stem would miss
            // two of these columns.
            DropColumn("dbo.brisatraintakeform", "HighCholesterolNo");
            DropColumn("dbo.brisatraintakeform", "HighColesterolLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "HighColesterolLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "HighCholesterolYes");
            DropColumn("dbo.brisatraintakeform", "HadBackProbInvestigatedNo");
            // Each investigation date column is dropped right before its test flag, matching the
            // date-then-flag order of the txt and cb additions.
            DropColumn("dbo.brisatraintakeform", "InvestigatedDateEMGNerveConduction");
            DropColumn("dbo.brisatraintakeform", "InvestigatedEMGNerveConduction");
            DropColumn("dbo.brisatraintakeform", "InvestigatedDateBoneScan");
            DropColumn("dbo.brisatraintakeform", "InvestigatedBoneScan");
            DropColumn("dbo.brisatraintakeform", "InvestigatedDateMRI");
            DropColumn("dbo.brisatraintakeform", "InvestigatedMRI");
            DropColumn("dbo.brisatraintakeform", "InvestigatedDateCTScan");
            DropColumn("dbo.brisatraintakeform", "InvestigatedCTScan");
            DropColumn("dbo.brisatraintakeform", "InvestigatedDateXRay");
            DropColumn("dbo.brisatraintakeform", "InvestigatedXRay");
            DropColumn("dbo.brisatraintakeform", "HadBackProbInvestigatedYes");
            // TriedOther and the eight treatment flags are dropped in the same order as their
            // additions.
            DropColumn("dbo.brisatraintakeform", "TriedOther");
            DropColumn("dbo.brisatraintakeform", "AcupunctureNoBenefit");
            DropColumn("dbo.brisatraintakeform", "AcupunctureHelpful");
            DropColumn("dbo.brisatraintakeform", "MassageNoBenefit");
            DropColumn("dbo.brisatraintakeform", "MassageHelpful");
            DropColumn("dbo.brisatraintakeform", "PhysiotherapyNoBenefit");
            DropColumn("dbo.brisatraintakeform", "PhysiotherapyHelpful");
            DropColumn("dbo.brisatraintakeform", "ChiropracticNoBenefit");
            DropColumn("dbo.brisatraintakeform", "ChiropracticHelpful");
            // The five text answers from HowLongSleepComfortably through
            // GivenUpRecActivitiesBecauseOfPain are dropped together, each with a matching txt
            // column already in place.
            DropColumn("dbo.brisatraintakeform", "HowLongSleepComfortably");
            DropColumn("dbo.brisatraintakeform", "HowLongWalkComfortably");
            DropColumn("dbo.brisatraintakeform", "HowLongStandComfortably");
            DropColumn("dbo.brisatraintakeform", "HowLongSitComfortably");
            DropColumn("dbo.brisatraintakeform", "GivenUpRecActivitiesBecauseOfPain");
            // The exercise, job and work status columns come next in the same order as their
            // additions, ending with WorkDesc.
            DropColumn("dbo.brisatraintakeform", "ExerciseTwiceOrMorePerWeek");
            DropColumn("dbo.brisatraintakeform", "ExerciseOnceOrLessPerWeek");
            DropColumn("dbo.brisatraintakeform", "ExerciseNever");
            DropColumn("dbo.brisatraintakeform", "ExerciseNeverBecauseLowBackPain");
            DropColumn("dbo.brisatraintakeform", "JobMentallyDemandingNo");
            DropColumn("dbo.brisatraintakeform", "JobMentallyDemandingYes");
            DropColumn("dbo.brisatraintakeform", "JobPhysicallyDemandingNo");
            DropColumn("dbo.brisatraintakeform", "JobPhysicallyDemandingDesc");
            DropColumn("dbo.brisatraintakeform", "JobPhysicallyDemandingYes");
            DropColumn("dbo.brisatraintakeform", "WorkingOther");
            DropColumn("dbo.brisatraintakeform", "Retired");
            DropColumn("dbo.brisatraintakeform", "Student");
            DropColumn("dbo.brisatraintakeform", "OnDisabilityBenefits");
            DropColumn("dbo.brisatraintakeform", "ModifiedDuties");
            DropColumn("dbo.brisatraintakeform", "NotEmployed");
            DropColumn("dbo.brisatraintakeform", "CurrentlyWorking");
            DropColumn("dbo.brisatraintakeform", "WorkDesc");
            // Nineteen medication columns are dropped: MedicationOther plus WhenStart, Quantity
            // and Dose for each of the six medications.
            DropColumn("dbo.brisatraintakeform", "MedicationOther");
            DropColumn("dbo.brisatraintakeform", "MedicationWhenStartHydromorphone");
            DropColumn("dbo.brisatraintakeform", "MedicationQuantityHydromorphone");
            DropColumn("dbo.brisatraintakeform", "MedicationDoseHydromorphone");
            DropColumn("dbo.brisatraintakeform", "MedicationWhenStartOxycontinOrMorphine");
            DropColumn("dbo.brisatraintakeform", "MedicationQuantityOxycontinOrMorphine");
            DropColumn("dbo.brisatraintakeform", "MedicationDoseOxycontinOrMorphine");
            DropColumn("dbo.brisatraintakeform", "MedicationWhenStartPercocet");
            DropColumn("dbo.brisatraintakeform", "MedicationQuantityPercocet");
            DropColumn("dbo.brisatraintakeform", "MedicationDosePercocet");
            DropColumn("dbo.brisatraintakeform", "MedicationWhenStartTylenol3Or4");
            DropColumn("dbo.brisatraintakeform", "MedicationQuantityTylenol3Or4");
            DropColumn("dbo.brisatraintakeform", "MedicationDoseTylenol3Or4");
            DropColumn("dbo.brisatraintakeform", "MedicationWhenStartPrescriptionAntiInflammatory");
            DropColumn("dbo.brisatraintakeform", "MedicationQuantityPrescriptionAntiInflammatory");
            DropColumn("dbo.brisatraintakeform", "MedicationDosePrescriptionAntiInflammatory");
            DropColumn("dbo.brisatraintakeform", "MedicationWhenStartTylenolOrOtherOTC");
            DropColumn("dbo.brisatraintakeform", "MedicationQuantityTylenolOrOtherOTC");
            DropColumn("dbo.brisatraintakeform", "MedicationDoseTylenolOrOtherOTC");
            // BladderChanges and its two flags are dropped in No, text, Yes order, followed by the
            // better and worse text and the three trend flags.
            DropColumn("dbo.brisatraintakeform", "BladderChangesNo");
            DropColumn("dbo.brisatraintakeform", "BladderChanges");
            DropColumn("dbo.brisatraintakeform", "BladderChangesYes");
            DropColumn("dbo.brisatraintakeform", "MakesSymptomsBetter");
            DropColumn("dbo.brisatraintakeform", "MakesSymptomsWorse");
            DropColumn("dbo.brisatraintakeform", "PainIsGettingWorse");
            DropColumn("dbo.brisatraintakeform", "PainIsStayingTheSame");
            DropColumn("dbo.brisatraintakeform", "PainIsImproving");
            // The eight pain and symptom strings that were capped at 255 are dropped here. Their
            // sel partners keep the same meaning as text but have no length limit.
            DropColumn("dbo.brisatraintakeform", "WeaknessInLegOrFoot");
            DropColumn("dbo.brisatraintakeform", "NumbLegOrFoot");
            DropColumn("dbo.brisatraintakeform", "LegPain");
            DropColumn("dbo.brisatraintakeform", "LowBackPain");
            DropColumn("dbo.brisatraintakeform", "LegPainAtWorst");
            DropColumn("dbo.brisatraintakeform", "LegPainAtBest");
            DropColumn("dbo.brisatraintakeform", "BackPainAtWorst");
            DropColumn("dbo.brisatraintakeform", "BackPainAtBest");
            // The four claim flags are dropped with their original CurrentlyInvolvedIn names,
            // which includes CurrentlyInvolvedInWorersCompensation exactly as Up spelled it.
            DropColumn("dbo.brisatraintakeform", "CurrentlyInvolvedInNoClaim");
            DropColumn("dbo.brisatraintakeform", "CurrentlyInvolvedInWorersCompensation");
            DropColumn("dbo.brisatraintakeform", "CurrentlyInvolvedInInsuranceClaim");
            DropColumn("dbo.brisatraintakeform", "CurrentlyInvolvedInLegalAction");
            // The six episode-length flags go next, followed by the surgery and previous history
            // groups, each dropped in No, text, Yes order.
            DropColumn("dbo.brisatraintakeform", "HowLongCurrentEpNA");
            DropColumn("dbo.brisatraintakeform", "HowLongCurrentEpGreaterThan12months");
            DropColumn("dbo.brisatraintakeform", "HowLongCurrentEp6to12months");
            DropColumn("dbo.brisatraintakeform", "HowLongCurrentEp3to6months");
            DropColumn("dbo.brisatraintakeform", "HowLongCurrentEp6to12weeks");
            DropColumn("dbo.brisatraintakeform", "HowLongCurrentEpLessThan6weeks");
            DropColumn("dbo.brisatraintakeform", "HadSurgeryForBackProbNo");
            DropColumn("dbo.brisatraintakeform", "HadSurgeryForBackProbDescribe");
            DropColumn("dbo.brisatraintakeform", "HadSurgeryForBackProbYes");
            DropColumn("dbo.brisatraintakeform", "PrevHistOfBackProbNo");
            DropColumn("dbo.brisatraintakeform", "PrevHistOfBackProbDescribe");
            DropColumn("dbo.brisatraintakeform", "PrevHistOfBackProbYes");
            // The stem BackProbStartInury is dropped as Up created it. Its partner
            // rbBackProbStartInury was added above with the same stem.
            DropColumn("dbo.brisatraintakeform", "BackProbStartNoSpecificCause");
            DropColumn("dbo.brisatraintakeform", "BackProbStartAccident");
            DropColumn("dbo.brisatraintakeform", "BackProbStartInury");
            DropColumn("dbo.brisatraintakeform", "WorstPainStopEverNo");
            DropColumn("dbo.brisatraintakeform", "WorstPainStopEverYes");
            DropColumn("dbo.brisatraintakeform", "WorstPainEqual");
            DropColumn("dbo.brisatraintakeform", "WorstPainLeg");
            // After this last drop the table holds IDNo through DateModified, the six unprefixed
            // columns Down never names (ARGICRecardDone through WorkCompClaimNumber) and the 303
            // prefixed columns added above, with IDNo still the primary key.
            DropColumn("dbo.brisatraintakeform", "WorstPainBack");
        }
    }
}

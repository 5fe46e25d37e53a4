namespace SecondOpinion.MiviVan {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://medreview.example/")]
    public class SleepWakeQClass {
        
        private int documentIDField;
        
        private int patientIDField;
        
        private int referralIDField;
        
        private bool isDraftField;

        private string sleepProblemField;

        private string sleepProblemBeganField;

        private string sleepingSurfaceField;

        private string sleepingSurfaceOtherField;

        private string jobRequiresShiftWorkField;

        private string occupationField;

        private string idealSleepHoursField;

        private string weekBedTimeField;

        private string weekendBedTimeField;

        private string weekGetUpTimeField;

        private string weekendGetUpTimeField;

        private string weekActualSleepHoursField;

        private string weekendActualSleepHoursField;

        private string howLongToFallAsleepMinsField;

        private string wakeUpPerNightAmountField;

        private string cannotSleepAfterWakeupField;

        private string feelAfterNightSleepField;

        private string sleep12HoursOrMoreField;

        private string daytimeNapsField;

        private string howManyDaytimeNapsField;

        private string lengthOfNapField;

        private string whyNoDaytimeNapsField;

        private string afterNapFeelField;

        private string snoreField;

        private string howOftenSnoreField;

        private string snoringDescribedAsField;

        private string snoringCausesField;

        private string snoreInAllSleepPositionsField;

        private string snoringStatedAgeField;

        private string holdBreathWhileSleepField;

        private string haveNasalObstructionField;

        private string wakeUpBreathProblemsField;

        private string wakeUpWithHeadacheField;

        private string wakeUpWithSoreOrDryThroatField;

        private string sedentaryFightOrFallAsleepField;

        private string drivingFightSleepField;

        private string drowsinessGreatestField;

        private bool recentProblemsConcentratingField;

        private bool recentProblemsRememberingThignsField;

        private bool recentProblemsMakingDescisionsField;

        private bool recentProblemsThinkingThroughThingsField;

        private bool recentProblemsStrangeThingsWithoutRealizingField;

        private bool recentProblemsStressField;

        private bool recentProblemsSadnessField;

        private bool recentProblemsDepressionField;

        private bool recentProblemsWorryingAboutMoneyField;

        private bool recentProblemsForgettingPeriodsOfTimeField;

        private string depressionAnxietyOrStressInterferenceField;

        private string depressionAnxietyOrStressInterferenceExplanationField;

        private string decreaseInSexualFunctionAbilityField;

        private string decreaseInSexualInterestField;

        private string suddenWeeknessWhenLaughingAngryOrScaredField;

        private string feelParalysedWhenFallingOrWakingFromSleepField;

        private string seeOrHearThingsThatArntRealWhenLyingInBedField;

        private string dreamDuringNapsField;

        private string dreamImmediatelyAfterFallingAsleepField;

        private string feelingOfRestlessLegsField;

        private string kickOrTwitchLegsWhenAsleepField;

        private string legCrampsAtNightField;

        private string wakeUpWithMuscleOrJointPainsField;

        private string stiffAndAchyAfterNightsSleepField;

        private string tossAndTurnAnExtremeAmountField;

        private string behaveStrangelyNotFullyAwakeField;

        private string sleepwalkField;

        private string talkOrScreamInSleepField;

        private string bedwettingProblemsField;

        private string grindTeethWhileAsleepField;

        private string wakeUpCoughingField;

        private string wakeUpWithStomachAcidTasteField;

        private string wakeUpWithHeartaBeatingFastOrIrregularField;

        private string exerciseField;

        private string exerciseKindField;

        private string exerciseTimeOfDayField;

        private string exersiceHowOftenField;

        private string tobaccoOrVapeInPast6MonthsField;

        private bool tobaccoFormCigarettesField;

        private bool tobaccoFormCigarsField;

        private bool tobaccoFormPipesField;

        private bool tobaccoFormSmokelessField;

        private string tobaccoPerDayOrMonthField;

        private string drinkAlcoholField;

        private string averageAlcoholConsumptionPerDayField;

        private string useStreetDrugsField;

        private string streetDrugsKindField;

        private string streetDrugsHowOftenField;

        private string drinkCaffeinatedBeveragesField;

        private string caffeinatedBeveragesTimesOfDayField;

        private string caffeinatedBeveragesHowMuchPerDayField;

        private string currentWeightKgsField;

        private string idealWeightKgsField;

        private string mostEverWeighedKgsField;

        private string fiveYearsAgoWeightKgsField;

        private string oneYearAgoWeightKgsField;

        private string currentHeightField;

        private string collarSizeCmField;

        private string eatHealthyDietField;

        private string whatsWrongWithDietField;

        private string workTotalHoursAWeekField;

        private string medicationsUsedExceptSleepMedsField;

        private string medicationsUsedSleepMedsField;

        private string triedMethodsSleepOrStayAwakeNonMedsField;

        private string otherDifficultiesInLifeDueToSleepProblemsField;

        private string understandingOfSleepProblemField;

        private bool everKnockedUnconciousField;

        private bool everNoseOperationField;

        private bool everTonsilsAdenoidsRemovedField;

        private bool everHeadInjuryField;

        private bool everCausedCarAccidentField;

        private bool everSinusitisProblemsField;

        private bool everHeartDiseaseField;

        private bool everAdmittedToHospitalField;

        private bool everBreathingProblemsField;

        private bool everSwallowingProblemsField;

        private bool everStomachProblemsField;

        private bool everSeizuresField;

        private bool everAdmittedToPsychiatricHospitalField;

        private bool everSevereAllergiesField;

        private bool everLiverProblemsField;

        private bool everKidneyProblemsField;

        private bool everBowelProblemsField;

        private bool everBladderPorblemsField;

        private bool everThyroidProblemsField;

        private bool everChestProblemsField;

        private bool everHighBloodPressureProblemsField;

        private bool everBadNervesField;

        private bool everNervousBreakdownField;

        private bool everTriedHarmSelfField;

        private bool everAlcoholDrugAbuseTreatmentField;

        private bool everPsychOrCounsellingTreatmentField;

        private string membersOfHousholdField;

        private string anythingElseAboutSleepField;
        
        private SleepWakeQFH[] familyHistoriesField;

        public int DocumentID {
            get {
                return this.documentIDField;
            }
            set {
                this.documentIDField = value;
            }
        }
        
        public int PatientID {
            get {
                return this.patientIDField;
            }
            set {
                this.patientIDField = value;
            }
        }
        
        public int ReferralID {
            get {
                return this.referralIDField;
            }
            set {
                this.referralIDField = value;
            }
        }
        
        public bool IsDraft {
            get {
                return this.isDraftField;
            }
            set {
                this.isDraftField = value;
            }
        }

        public string SleepProblem {
            get {
                return this.sleepProblemField;
            }
            set {
                this.sleepProblemField = value;
            }
        }

        public string SleepProblemBegan {
            get {
                return this.sleepProblemBeganField;
            }
            set {
                this.sleepProblemBeganField = value;
            }
        }

        public string SleepingSurface {
            get {
                return this.sleepingSurfaceField;
            }
            set {
                this.sleepingSurfaceField = value;
            }
        }

        public string SleepingSurfaceOther {
            get {
                return this.sleepingSurfaceOtherField;
            }
            set {
                this.sleepingSurfaceOtherField = value;
            }
        }

        public string JobRequiresShiftWork {
            get {
                return this.jobRequiresShiftWorkField;
            }
            set {
                this.jobRequiresShiftWorkField = value;
            }
        }

        public string Occupation {
            get {
                return this.occupationField;
            }
            set {
                this.occupationField = value;
            }
        }

        public string IdealSleepHours {
            get {
                return this.idealSleepHoursField;
            }
            set {
                this.idealSleepHoursField = value;
            }
        }

        public string WeekBedTime {
            get {
                return this.weekBedTimeField;
            }
            set {
                this.weekBedTimeField = value;
            }
        }

        public string WeekendBedTime {
            get {
                return this.weekendBedTimeField;
            }
            set {
                this.weekendBedTimeField = value;
            }
        }

        public string WeekGetUpTime {
            get {
                return this.weekGetUpTimeField;
            }
            set {
                this.weekGetUpTimeField = value;
            }
        }

        public string WeekendGetUpTime {
            get {
                return this.weekendGetUpTimeField;
            }
            set {
                this.weekendGetUpTimeField = value;
            }
        }

        public string WeekActualSleepHours {
            get {
                return this.weekActualSleepHoursField;
            }
            set {
                this.weekActualSleepHoursField = value;
            }
        }

        public string WeekendActualSleepHours {
            get {
                return this.weekendActualSleepHoursField;
            }
            set {
                this.weekendActualSleepHoursField = value;
            }
        }

        public string HowLongToFallAsleepMins {
            get {
                return this.howLongToFallAsleepMinsField;
            }
            set {
                this.howLongToFallAsleepMinsField = value;
            }
        }

        public string WakeUpPerNightAmount {
            get {
                return this.wakeUpPerNightAmountField;
            }
            set {
                this.wakeUpPerNightAmountField = value;
            }
        }

        public string CannotSleepAfterWakeup {
            get {
                return this.cannotSleepAfterWakeupField;
            }
            set {
                this.cannotSleepAfterWakeupField = value;
            }
        }

        public string FeelAfterNightSleep {
            get {
                return this.feelAfterNightSleepField;
            }
            set {
                this.feelAfterNightSleepField = value;
            }
        }

        public string Sleep12HoursOrMore {
            get {
                return this.sleep12HoursOrMoreField;
            }
            set {
                this.sleep12HoursOrMoreField = value;
            }
        }

        public string DaytimeNaps {
            get {
                return this.daytimeNapsField;
            }
            set {
                this.daytimeNapsField = value;
            }
        }

        public string HowManyDaytimeNaps {
            get {
                return this.howManyDaytimeNapsField;
            }
            set {
                this.howManyDaytimeNapsField = value;
            }
        }

        public string LengthOfNap {
            get {
                return this.lengthOfNapField;
            }
            set {
                this.lengthOfNapField = value;
            }
        }

        public string WhyNoDaytimeNaps {
            get {
                return this.whyNoDaytimeNapsField;
            }
            set {
                this.whyNoDaytimeNapsField = value;
            }
        }

        public string AfterNapFeel {
            get {
                return this.afterNapFeelField;
            }
            set {
                this.afterNapFeelField = value;
            }
        }

        public string Snore {
            get {
                return this.snoreField;
            }
            set {
                this.snoreField = value;
            }
        }

        public string HowOftenSnore {
            get {
                return this.howOftenSnoreField;
            }
            set {
                this.howOftenSnoreField = value;
            }
        }

        public string SnoringDescribedAs {
            get {
                return this.snoringDescribedAsField;
            }
            set {
                this.snoringDescribedAsField = value;
            }
        }

        public string SnoringCauses {
            get {
                return this.snoringCausesField;
            }
            set {
                this.snoringCausesField = value;
            }
        }

        public string SnoreInAllSleepPositions {
            get {
                return this.snoreInAllSleepPositionsField;
            }
            set {
                this.snoreInAllSleepPositionsField = value;
            }
        }

        public string SnoringStatedAge {
            get {
                return this.snoringStatedAgeField;
            }
            set {
                this.snoringStatedAgeField = value;
            }
        }

        public string HoldBreathWhileSleep {
            get {
                return this.holdBreathWhileSleepField;
            }
            set {
                this.holdBreathWhileSleepField = value;
            }
        }

        public string HaveNasalObstruction {
            get {
                return this.haveNasalObstructionField;
            }
            set {
                this.haveNasalObstructionField = value;
            }
        }

        public string WakeUpBreathProblems {
            get {
                return this.wakeUpBreathProblemsField;
            }
            set {
                this.wakeUpBreathProblemsField = value;
            }
        }

        public string WakeUpWithHeadache {
            get {
                return this.wakeUpWithHeadacheField;
            }
            set {
                this.wakeUpWithHeadacheField = value;
            }
        }

        public string WakeUpWithSoreOrDryThroat {
            get {
                return this.wakeUpWithSoreOrDryThroatField;
            }
            set {
                this.wakeUpWithSoreOrDryThroatField = value;
            }
        }

        public string SedentaryFightOrFallAsleep {
            get {
                return this.sedentaryFightOrFallAsleepField;
            }
            set {
                this.sedentaryFightOrFallAsleepField = value;
            }
        }

        public string DrivingFightSleep {
            get {
                return this.drivingFightSleepField;
            }
            set {
                this.drivingFightSleepField = value;
            }
        }

        public string DrowsinessGreatest {
            get {
                return this.drowsinessGreatestField;
            }
            set {
                this.drowsinessGreatestField = value;
            }
        }

        public bool RecentProblemsConcentrating {
            get {
                return this.recentProblemsConcentratingField;
            }
            set {
                this.recentProblemsConcentratingField = value;
            }
        }

        public bool RecentProblemsRememberingThigns {
            get {
                return this.recentProblemsRememberingThignsField;
            }
            set {
                this.recentProblemsRememberingThignsField = value;
            }
        }

        public bool RecentProblemsMakingDescisions {
            get {
                return this.recentProblemsMakingDescisionsField;
            }
            set {
                this.recentProblemsMakingDescisionsField = value;
            }
        }

        public bool RecentProblemsThinkingThroughThings {
            get {
                return this.recentProblemsThinkingThroughThingsField;
            }
            set {
                this.recentProblemsThinkingThroughThingsField = value;
            }
        }

        public bool RecentProblemsStrangeThingsWithoutRealizing {
            get {
                return this.recentProblemsStrangeThingsWithoutRealizingField;
            }
            set {
                this.recentProblemsStrangeThingsWithoutRealizingField = value;
            }
        }

        public bool RecentProblemsStress {
            get {
                return this.recentProblemsStressField;
            }
            set {
                this.recentProblemsStressField = value;
            }
        }

        public bool RecentProblemsSadness {
            get {
                return this.recentProblemsSadnessField;
            }
            set {
                this.recentProblemsSadnessField = value;
            }
        }

        public bool RecentProblemsDepression {
            get {
                return this.recentProblemsDepressionField;
            }
            set {
                this.recentProblemsDepressionField = value;
            }
        }

        public bool RecentProblemsWorryingAboutMoney {
            get {
                return this.recentProblemsWorryingAboutMoneyField;
            }
            set {
                this.recentProblemsWorryingAboutMoneyField = value;
            }
        }

        public bool RecentProblemsForgettingPeriodsOfTime {
            get {
                return this.recentProblemsForgettingPeriodsOfTimeField;
            }
            set {
                this.recentProblemsForgettingPeriodsOfTimeField = value;
            }
        }

        public string DepressionAnxietyOrStressInterference {
            get {
                return this.depressionAnxietyOrStressInterferenceField;
            }
            set {
                this.depressionAnxietyOrStressInterferenceField = value;
            }
        }

        public string DepressionAnxietyOrStressInterferenceExplanation {
            get {
                return this.depressionAnxietyOrStressInterferenceExplanationField;
            }
            set {
                this.depressionAnxietyOrStressInterferenceExplanationField = value;
            }
        }

        public string DecreaseInSexualFunctionAbility {
            get {
                return this.decreaseInSexualFunctionAbilityField;
            }
            set {
                this.decreaseInSexualFunctionAbilityField = value;
            }
        }

        public string DecreaseInSexualInterest {
            get {
                return this.decreaseInSexualInterestField;
            }
            set {
                this.decreaseInSexualInterestField = value;
            }
        }

        public string SuddenWeeknessWhenLaughingAngryOrScared {
            get {
                return this.suddenWeeknessWhenLaughingAngryOrScaredField;
            }
            set {
                this.suddenWeeknessWhenLaughingAngryOrScaredField = value;
            }
        }

        public string FeelParalysedWhenFallingOrWakingFromSleep {
            get {
                return this.feelParalysedWhenFallingOrWakingFromSleepField;
            }
            set {
                this.feelParalysedWhenFallingOrWakingFromSleepField = value;
            }
        }

        public string SeeOrHearThingsThatArntRealWhenLyingInBed {
            get {
                return this.seeOrHearThingsThatArntRealWhenLyingInBedField;
            }
            set {
                this.seeOrHearThingsThatArntRealWhenLyingInBedField = value;
            }
        }

        public string DreamDuringNaps {
            get {
                return this.dreamDuringNapsField;
            }
            set {
                this.dreamDuringNapsField = value;
            }
        }

        public string DreamImmediatelyAfterFallingAsleep {
            get {
                return this.dreamImmediatelyAfterFallingAsleepField;
            }
            set {
                this.dreamImmediatelyAfterFallingAsleepField = value;
            }
        }

        public string FeelingOfRestlessLegs {
            get {
                return this.feelingOfRestlessLegsField;
            }
            set {
                this.feelingOfRestlessLegsField = value;
            }
        }

        public string KickOrTwitchLegsWhenAsleep {
            get {
                return this.kickOrTwitchLegsWhenAsleepField;
            }
            set {
                this.kickOrTwitchLegsWhenAsleepField = value;
            }
        }

        public string LegCrampsAtNight {
            get {
                return this.legCrampsAtNightField;
            }
            set {
                this.legCrampsAtNightField = value;
            }
        }

        public string WakeUpWithMuscleOrJointPains {
            get {
                return this.wakeUpWithMuscleOrJointPainsField;
            }
            set {
                this.wakeUpWithMuscleOrJointPainsField = value;
            }
        }

        public string StiffAndAchyAfterNightsSleep {
            get {
                return this.stiffAndAchyAfterNightsSleepField;
            }
            set {
                this.stiffAndAchyAfterNightsSleepField = value;
            }
        }

        public string TossAndTurnAnExtremeAmount {
            get {
                return this.tossAndTurnAnExtremeAmountField;
            }
            set {
                this.tossAndTurnAnExtremeAmountField = value;
            }
        }

        public string BehaveStrangelyNotFullyAwake {
            get {
                return this.behaveStrangelyNotFullyAwakeField;
            }
            set {
                this.behaveStrangelyNotFullyAwakeField = value;
            }
        }

        public string Sleepwalk {
            get {
                return this.sleepwalkField;
            }
            set {
                this.sleepwalkField = value;
            }
        }

        public string TalkOrScreamInSleep {
            get {
                return this.talkOrScreamInSleepField;
            }
            set {
                this.talkOrScreamInSleepField = value;
            }
        }

        public string BedwettingProblems {
            get {
                return this.bedwettingProblemsField;
            }
            set {
                this.bedwettingProblemsField = value;
            }
        }

        public string GrindTeethWhileAsleep {
            get {
                return this.grindTeethWhileAsleepField;
            }
            set {
                this.grindTeethWhileAsleepField = value;
            }
        }

        public string WakeUpCoughing {
            get {
                return this.wakeUpCoughingField;
            }
            set {
                this.wakeUpCoughingField = value;
            }
        }

        public string WakeUpWithStomachAcidTaste {
            get {
                return this.wakeUpWithStomachAcidTasteField;
            }
            set {
                this.wakeUpWithStomachAcidTasteField = value;
            }
        }

        public string WakeUpWithHeartaBeatingFastOrIrregular {
            get {
                return this.wakeUpWithHeartaBeatingFastOrIrregularField;
            }
            set {
                this.wakeUpWithHeartaBeatingFastOrIrregularField = value;
            }
        }

        public string Exercise {
            get {
                return this.exerciseField;
            }
            set {
                this.exerciseField = value;
            }
        }

        public string ExerciseKind {
            get {
                return this.exerciseKindField;
            }
            set {
                this.exerciseKindField = value;
            }
        }

        public string ExerciseTimeOfDay {
            get {
                return this.exerciseTimeOfDayField;
            }
            set {
                this.exerciseTimeOfDayField = value;
            }
        }

        public string ExersiceHowOften {
            get {
                return this.exersiceHowOftenField;
            }
            set {
                this.exersiceHowOftenField = value;
            }
        }

        public string TobaccoOrVapeInPast6Months {
            get {
                return this.tobaccoOrVapeInPast6MonthsField;
            }
            set {
                this.tobaccoOrVapeInPast6MonthsField = value;
            }
        }

        public bool TobaccoFormCigarettes {
            get {
                return this.tobaccoFormCigarettesField;
            }
            set {
                this.tobaccoFormCigarettesField = value;
            }
        }

        public bool TobaccoFormCigars {
            get {
                return this.tobaccoFormCigarsField;
            }
            set {
                this.tobaccoFormCigarsField = value;
            }
        }

        public bool TobaccoFormPipes {
            get {
                return this.tobaccoFormPipesField;
            }
            set {
                this.tobaccoFormPipesField = value;
            }
        }

        public bool TobaccoFormSmokeless {
            get {
                return this.tobaccoFormSmokelessField;
            }
            set {
                this.tobaccoFormSmokelessField = value;
            }
        }

        public string TobaccoPerDayOrMonth {
            get {
                return this.tobaccoPerDayOrMonthField;
            }
            set {
                this.tobaccoPerDayOrMonthField = value;
            }
        }

        public string DrinkAlcohol {
            get {
                return this.drinkAlcoholField;
            }
            set {
                this.drinkAlcoholField = value;
            }
        }

        public string AverageAlcoholConsumptionPerDay {
            get {
                return this.averageAlcoholConsumptionPerDayField;
            }
            set {
                this.averageAlcoholConsumptionPerDayField = value;
            }
        }

        public string UseStreetDrugs {
            get {
                return this.useStreetDrugsField;
            }
            set {
                this.useStreetDrugsField = value;
            }
        }

        public string StreetDrugsKind {
            get {
                return this.streetDrugsKindField;
            }
            set {
                this.streetDrugsKindField = value;
            }
        }

        public string StreetDrugsHowOften {
            get {
                return this.streetDrugsHowOftenField;
            }
            set {
                this.streetDrugsHowOftenField = value;
            }
        }

        public string DrinkCaffeinatedBeverages {
            get {
                return this.drinkCaffeinatedBeveragesField;
            }
            set {
                this.drinkCaffeinatedBeveragesField = value;
            }
        }

        public string CaffeinatedBeveragesTimesOfDay {
            get {
                return this.caffeinatedBeveragesTimesOfDayField;
            }
            set {
                this.caffeinatedBeveragesTimesOfDayField = value;
            }
        }

        public string CaffeinatedBeveragesHowMuchPerDay {
            get {
                return this.caffeinatedBeveragesHowMuchPerDayField;
            }
            set {
                this.caffeinatedBeveragesHowMuchPerDayField = value;
            }
        }

        public string CurrentWeightKgs {
            get {
                return this.currentWeightKgsField;
            }
            set {
                this.currentWeightKgsField = value;
            }
        }

        public string IdealWeightKgs {
            get {
                return this.idealWeightKgsField;
            }
            set {
                this.idealWeightKgsField = value;
            }
        }

        public string MostEverWeighedKgs {
            get {
                return this.mostEverWeighedKgsField;
            }
            set {
                this.mostEverWeighedKgsField = value;
            }
        }

        public string FiveYearsAgoWeightKgs {
            get {
                return this.fiveYearsAgoWeightKgsField;
            }
            set {
                this.fiveYearsAgoWeightKgsField = value;
            }
        }

        public string OneYearAgoWeightKgs {
            get {
                return this.oneYearAgoWeightKgsField;
            }
            set {
                this.oneYearAgoWeightKgsField = value;
            }
        }

        public string CurrentHeight {
            get {
                return this.currentHeightField;
            }
            set {
                this.currentHeightField = value;
            }
        }

        public string CollarSizeCm {
            get {
                return this.collarSizeCmField;
            }
            set {
                this.collarSizeCmField = value;
            }
        }

        public string EatHealthyDiet {
            get {
                return this.eatHealthyDietField;
            }
            set {
                this.eatHealthyDietField = value;
            }
        }

        public string WhatsWrongWithDiet {
            get {
                return this.whatsWrongWithDietField;
            }
            set {
                this.whatsWrongWithDietField = value;
            }
        }

        public string WorkTotalHoursAWeek {
            get {
                return this.workTotalHoursAWeekField;
            }
            set {
                this.workTotalHoursAWeekField = value;
            }
        }

        public string MedicationsUsedExceptSleepMeds {
            get {
                return this.medicationsUsedExceptSleepMedsField;
            }
            set {
                this.medicationsUsedExceptSleepMedsField = value;
            }
        }

        public string MedicationsUsedSleepMeds {
            get {
                return this.medicationsUsedSleepMedsField;
            }
            set {
                this.medicationsUsedSleepMedsField = value;
            }
        }

        public string TriedMethodsSleepOrStayAwakeNonMeds {
            get {
                return this.triedMethodsSleepOrStayAwakeNonMedsField;
            }
            set {
                this.triedMethodsSleepOrStayAwakeNonMedsField = value;
            }
        }

        public string OtherDifficultiesInLifeDueToSleepProblems {
            get {
                return this.otherDifficultiesInLifeDueToSleepProblemsField;
            }
            set {
                this.otherDifficultiesInLifeDueToSleepProblemsField = value;
            }
        }

        public string UnderstandingOfSleepProblem {
            get {
                return this.understandingOfSleepProblemField;
            }
            set {
                this.understandingOfSleepProblemField = value;
            }
        }

        public bool EverKnockedUnconcious {
            get {
                return this.everKnockedUnconciousField;
            }
            set {
                this.everKnockedUnconciousField = value;
            }
        }

        public bool EverNoseOperation {
            get {
                return this.everNoseOperationField;
            }
            set {
                this.everNoseOperationField = value;
            }
        }

        public bool EverTonsilsAdenoidsRemoved {
            get {
                return this.everTonsilsAdenoidsRemovedField;
            }
            set {
                this.everTonsilsAdenoidsRemovedField = value;
            }
        }

        public bool EverHeadInjury {
            get {
                return this.everHeadInjuryField;
            }
            set {
                this.everHeadInjuryField = value;
            }
        }

        public bool EverCausedCarAccident {
            get {
                return this.everCausedCarAccidentField;
            }
            set {
                this.everCausedCarAccidentField = value;
            }
        }

        public bool EverSinusitisProblems {
            get {
                return this.everSinusitisProblemsField;
            }
            set {
                this.everSinusitisProblemsField = value;
            }
        }

        public bool EverHeartDisease {
            get {
                return this.everHeartDiseaseField;
            }
            set {
                this.everHeartDiseaseField = value;
            }
        }

        public bool EverAdmittedToHospital {
            get {
                return this.everAdmittedToHospitalField;
            }
            set {
                this.everAdmittedToHospitalField = value;
            }
        }

        public bool EverBreathingProblems {
            get {
                return this.everBreathingProblemsField;
            }
            set {
                this.everBreathingProblemsField = value;
            }
        }

        public bool EverSwallowingProblems {
            get {
                return this.everSwallowingProblemsField;
            }
            set {
                this.everSwallowingProblemsField = value;
            }
        }

        public bool EverStomachProblems {
            get {
                return this.everStomachProblemsField;
            }
            set {
                this.everStomachProblemsField = value;
            }
        }

        public bool EverSeizures {
            get {
                return this.everSeizuresField;
            }
            set {
                this.everSeizuresField = value;
            }
        }

        public bool EverAdmittedToPsychiatricHospital {
            get {
                return this.everAdmittedToPsychiatricHospitalField;
            }
            set {
                this.everAdmittedToPsychiatricHospitalField = value;
            }
        }

        public bool EverSevereAllergies {
            get {
                return this.everSevereAllergiesField;
            }
            set {
                this.everSevereAllergiesField = value;
            }
        }

        public bool EverLiverProblems {
            get {
                return this.everLiverProblemsField;
            }
            set {
                this.everLiverProblemsField = value;
            }
        }

        public bool EverKidneyProblems {
            get {
                return this.everKidneyProblemsField;
            }
            set {
                this.everKidneyProblemsField = value;
            }
        }

        public bool EverBowelProblems {
            get {
                return this.everBowelProblemsField;
            }
            set {
                this.everBowelProblemsField = value;
            }
        }

        public bool EverBladderPorblems {
            get {
                return this.everBladderPorblemsField;
            }
            set {
                this.everBladderPorblemsField = value;
            }
        }

        public bool EverThyroidProblems {
            get {
                return this.everThyroidProblemsField;
            }
            set {
                this.everThyroidProblemsField = value;
            }
        }

        public bool EverChestProblems {
            get {
                return this.everChestProblemsField;
            }
            set {
                this.everChestProblemsField = value;
            }
        }

        public bool EverHighBloodPressureProblems {
            get {
                return this.everHighBloodPressureProblemsField;
            }
            set {
                this.everHighBloodPressureProblemsField = value;
            }
        }

        public bool EverBadNerves {
            get {
                return this.everBadNervesField;
            }
            set {
                this.everBadNervesField = value;
            }
        }

        public bool EverNervousBreakdown {
            get {
                return this.everNervousBreakdownField;
            }
            set {
                this.everNervousBreakdownField = value;
            }
        }

        public bool EverTriedHarmSelf {
            get {
                return this.everTriedHarmSelfField;
            }
            set {
                this.everTriedHarmSelfField = value;
            }
        }

        public bool EverAlcoholDrugAbuseTreatment {
            get {
                return this.everAlcoholDrugAbuseTreatmentField;
            }
            set {
                this.everAlcoholDrugAbuseTreatmentField = value;
            }
        }

        public bool EverPsychOrCounsellingTreatment {
            get {
                return this.everPsychOrCounsellingTreatmentField;
            }
            set {
                this.everPsychOrCounsellingTreatmentField = value;
            }
        }

        public string MembersOfHoushold {
            get {
                return this.membersOfHousholdField;
            }
            set {
                this.membersOfHousholdField = value;
            }
        }

        public string AnythingElseAboutSleep {
            get {
                return this.anythingElseAboutSleepField;
            }
            set {
                this.anythingElseAboutSleepField = value;
            }
        }
        
        public SleepWakeQFH[] FamilyHistories {
            get {
                return this.familyHistoriesField;
            }
            set {
                this.familyHistoriesField = value;
            }
        }
    }
}

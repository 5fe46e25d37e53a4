/*
 * Removes 303 columns from the dbo.brisatraintakeform table when Entity Framework rolls the
 * database back past the BRISATRAIntake1 migration. The Down override does no database work
 * itself. Each DropColumn call queues one drop operation on the DbMigration base class. After Down
 * returns, the migrator turns that list into SQL, one ALTER TABLE ... DROP COLUMN statement per
 * call, in the order the calls are written. The table keeps its rows and any columns not named
 * here, but the values held in the named columns are lost, and every named column must exist at
 * rollback time or its statement fails.
 */
namespace SecondOpinion.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class BRISATRAIntake1 : DbMigration
    {
        /// <summary>
        /// Runs only when the migrator is given a target migration earlier than this one, for
        /// example Update-Database with -TargetMigration naming an earlier migration; a normal
        /// forward update does not call it. Because the calls only queue operations, code added
        /// here that reads the table would run before any column is dropped, and nothing in this
        /// method keeps a copy of the values being removed.
        /// </summary>
        public override void Down()
        {
            // The first argument is schema and table joined by a dot, so EF reads it as schema dbo
            // and table brisatraintakeform. Every call below repeats the same string, so a change
            // to one copy sends only that drop to a different table name. The second argument must
            // match the column name exactly as the table has it.
            DropColumn("dbo.brisatraintakeform", "txtNewCategory");
            DropColumn("dbo.brisatraintakeform", "txtFaxNumber");
            DropColumn("dbo.brisatraintakeform", "txtFaxRecipientName");
            // The five rbBothersome columns share a prefix and run from NotAtAll through
            // Extremely. All five are dropped here, so none of the set survives the rollback while
            // the others go.
            DropColumn("dbo.brisatraintakeform", "rbBothersomeExtremely");
            DropColumn("dbo.brisatraintakeform", "rbBothersomeVeryMuch");
            DropColumn("dbo.brisatraintakeform", "rbBothersomeModerately");
            DropColumn("dbo.brisatraintakeform", "rbBothersomeSlightly");
            DropColumn("dbo.brisatraintakeform", "rbBothersomeNotAtAll");
            // From here through the rbBackPainSpreadToLegs pair, each item is stored as two
            // columns, one ending in Agree and one in Disagree. Both halves of all eight pairs are
            // dropped, 16 columns in all, so no pair is left with only one side in the table.
            DropColumn("dbo.brisatraintakeform", "rbStoppedEnjoyingDisagree");
            DropColumn("dbo.brisatraintakeform", "rbStoppedEnjoyingAgree");
            DropColumn("dbo.brisatraintakeform", "rbNeverGetBetterDisagree");
            DropColumn("dbo.brisatraintakeform", "rbNeverGetBetterAgree");
            DropColumn("dbo.brisatraintakeform", "rbWorriedThoughtsDisagree");
            DropColumn("dbo.brisatraintakeform", "rbWorriedThoughtsAgree");
            DropColumn("dbo.brisatraintakeform", "rbNotSafeToBePhysicallyActiveDisagree");
            DropColumn("dbo.brisatraintakeform", "rbNotSafeToBePhysicallyActiveAgree");
            DropColumn("dbo.brisatraintakeform", "rbDressedSlowlyDisagree");
            DropColumn("dbo.brisatraintakeform", "rbDressedSlowlyAgree");
            DropColumn("dbo.brisatraintakeform", "rbOnlyWalkedShortDistDisagree");
            DropColumn("dbo.brisatraintakeform", "rbOnlyWalkedShortDistAgree");
            DropColumn("dbo.brisatraintakeform", "rbPainInShoulderOrNeckDisagree");
            DropColumn("dbo.brisatraintakeform", "rbPainInShoulderOrNeckAgree");
            DropColumn("dbo.brisatraintakeform", "rbBackPainSpreadToLegsDisagree");
            DropColumn("dbo.brisatraintakeform", "rbBackPainSpreadToLegsAgree");
            // Ten blocks of six columns follow, from rbODITravel through rbODIPainIntesity, with
            // the rbSexLife block in the middle: 60 columns in all. The strings keep the names as
            // they stand, such as rbODILifing and rbODISleepOccasionallyDistrubed. Any change to
            // their spelling makes the drop look for a column the table does not have, and the
            // statement for that call fails.
            DropColumn("dbo.brisatraintakeform", "rbODITravelNone");
            DropColumn("dbo.brisatraintakeform", "rbODITravelLessThanThirtyMinutes");
            DropColumn("dbo.brisatraintakeform", "rbODITravelLessThanOneHour");
            DropColumn("dbo.brisatraintakeform", "rbODITravelOverTwoHoursManagable");
            DropColumn("dbo.brisatraintakeform", "rbODITravelAnywhereWithExtraPain");
            DropColumn("dbo.brisatraintakeform", "rbODITravelAnywhere");
            DropColumn("dbo.brisatraintakeform", "rbODISocialNone");
            DropColumn("dbo.brisatraintakeform", "rbODISocialRestrictedToHome");
            DropColumn("dbo.brisatraintakeform", "rbODISocialRestricted");
            DropColumn("dbo.brisatraintakeform", "rbODISocialNoSignificantEffect");
            DropColumn("dbo.brisatraintakeform", "rbODISocialButIncreasesPain");
            DropColumn("dbo.brisatraintakeform", "rbODISocialNormal");
            // The rbSexLife block has no ODI in its prefix but still holds six columns like its
            // neighbours. A search for rbODI alone therefore misses these six when checking that
            // the whole sequence is removed.
            DropColumn("dbo.brisatraintakeform", "rbSexLifeNone");
            DropColumn("dbo.brisatraintakeform", "rbSexLifeNearlyAbsent");
            DropColumn("dbo.brisatraintakeform", "rbSexLifeSeverelyRestrictedByPain");
            DropColumn("dbo.brisatraintakeform", "rbSexLifeNormalButVeryPainful");
            DropColumn("dbo.brisatraintakeform", "rbSexLifeNormalWithExtraPain");
            DropColumn("dbo.brisatraintakeform", "rbSexLifeNormal");
            DropColumn("dbo.brisatraintakeform", "rbODISleepNone");
            DropColumn("dbo.brisatraintakeform", "rbODISleepLessThanTwoHours");
            DropColumn("dbo.brisatraintakeform", "rbODISleepLessThanFourHours");
            DropColumn("dbo.brisatraintakeform", "rbODISleepLessThanSixHours");
            DropColumn("dbo.brisatraintakeform", "rbODISleepOccasionallyDistrubed");
            DropColumn("dbo.brisatraintakeform", "rbODISleepNeverDisturbed");
            // Both the Standing and Sitting blocks list their six columns from None up to Yes. For
            // example, rbODIStandingNone is queued before rbODIStandingYes, so the SQL drops them
            // in that order.
            DropColumn("dbo.brisatraintakeform", "rbODIStandingNone");
            DropColumn("dbo.brisatraintakeform", "rbODIStandingTenMinutesOrLess");
            DropColumn("dbo.brisatraintakeform", "rbODIStandingThirtyMinutesOrLess");
            DropColumn("dbo.brisatraintakeform", "rbODIStandingOneHourOrLess");
            DropColumn("dbo.brisatraintakeform", "rbODIStandingWithExtraPain");
            DropColumn("dbo.brisatraintakeform", "rbODIStandingYes");
            DropColumn("dbo.brisatraintakeform", "rbODISittingNone");
            DropColumn("dbo.brisatraintakeform", "rbODISittingTenMinutesOrLess");
            DropColumn("dbo.brisatraintakeform", "rbODISittingYesThirtyMinutesOrLess");
            DropColumn("dbo.brisatraintakeform", "rbODISittingOneHourOrLess");
            DropColumn("dbo.brisatraintakeform", "rbODISittingOnlyFaveChair");
            DropColumn("dbo.brisatraintakeform", "rbODISittingYes");
            DropColumn("dbo.brisatraintakeform", "rbODIWalkingNoneOnlyCrawl");
            DropColumn("dbo.brisatraintakeform", "rbODIWalkingOnlyWithStickOrCrutches");
            DropColumn("dbo.brisatraintakeform", "rbODIWalkingQuarterOrLessMiles");
            DropColumn("dbo.brisatraintakeform", "rbODIWalkingHalfOrLessMiles");
            DropColumn("dbo.brisatraintakeform", "rbODIWalkingOneOrLessMiles");
            DropColumn("dbo.brisatraintakeform", "rbODIWalkingNoPain");
            // rbODILifing is the spelling the six columns in this block carry in every string,
            // from No through Yes. Keep all six strings identical to the table's column names,
            // because a drop matches a name, not a meaning.
            DropColumn("dbo.brisatraintakeform", "rbODILifingNo");
            DropColumn("dbo.brisatraintakeform", "rbODILifingOnlyVeryLight");
            DropColumn("dbo.brisatraintakeform", "rbODILifingOnlyLightConvenientlyPositioned");
            DropColumn("dbo.brisatraintakeform", "rbODILifingOnlyConvenientlyPositioned");
            DropColumn("dbo.brisatraintakeform", "rbODILifingYesWithExtraPain");
            DropColumn("dbo.brisatraintakeform", "rbODILifingYes");
            DropColumn("dbo.brisatraintakeform", "rbODIPersonalCareAbsent");
            DropColumn("dbo.brisatraintakeform", "rbODIPersonalCareNeedHelpMostly");
            DropColumn("dbo.brisatraintakeform", "rbODIPersonalCareNeedLittleHelp");
            DropColumn("dbo.brisatraintakeform", "rbODIPersonalCarePainfulSlowAndCareful");
            DropColumn("dbo.brisatraintakeform", "rbODIPersonalCareVeryPainful");
            DropColumn("dbo.brisatraintakeform", "rbODIPersonalCareNormal");
            // rbODIPainIntesity closes the 60-column run. Its six columns go from Worst down to
            // None, the reverse of the None-first order used by the Standing, Sitting and Sleep
            // blocks.
            DropColumn("dbo.brisatraintakeform", "rbODIPainIntesityWorst");
            DropColumn("dbo.brisatraintakeform", "rbODIPainIntesityVerySevere");
            DropColumn("dbo.brisatraintakeform", "rbODIPainIntesityFairlySevere");
            DropColumn("dbo.brisatraintakeform", "rbODIPainIntesityModerate");
            DropColumn("dbo.brisatraintakeform", "rbODIPainIntesityVeryMild");
            DropColumn("dbo.brisatraintakeform", "rbODIPainIntesityNone");
            // Six rbResultsExpected blocks follow, PreventDisability, Exercise, UsualJob,
            // SleepComfy, HouseOrYardActivities and Relief. Each has six columns: NA,
            // ExtremelyLikely, VeryLikely, SomewhatLikely, SlightlyLikely and NotLikely. That
            // gives 6 × 6 = 36 drops, ending at rbResultsExpectedReliefNotLikely.
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedPreventDisabilityNA");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedPreventDisabilityExtremelyLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedPreventDisabilityVeryLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedPreventDisabilitySomewhatLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedPreventDisabilitySlightlyLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedPreventDisabilityNotLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedExerciseNA");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedExerciseExtremelyLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedExerciseVeryLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedExerciseSomewhatLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedExerciseSlightlyLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedExerciseNotLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedUsualJobNA");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedUsualJobExtremelyLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedUsualJobVeryLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedUsualJobSomewhatLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedUsualJobSlightlyLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedUsualJobNotLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedSleepComfyNA");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedSleepComfyExtremelyLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedSleepComfyVeryLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedSleepComfySomewhatLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedSleepComfySlightlyLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedSleepComfyNotLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedHouseOrYardActivitiesNA");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedHouseOrYardActivitiesExtremelyLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedHouseOrYardActivitiesVeryLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedHouseOrYardActivitiesSomewhatLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedHouseOrYardActivitiesSlightlyLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedHouseOrYardActivitiesNotLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedReliefNA");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedReliefExtremelyLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedReliefVeryLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedReliefSomewhatLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedReliefSlightlyLikely");
            DropColumn("dbo.brisatraintakeform", "rbResultsExpectedReliefNotLikely");
            // Smoke and Allergies are each stored as a Yes column, a No column and a text column
            // between them in this list. All three go together, so no text value outlives the
            // Yes/No columns beside it.
            DropColumn("dbo.brisatraintakeform", "rbSmokeNo");
            DropColumn("dbo.brisatraintakeform", "txtSmokeHowMuch");
            DropColumn("dbo.brisatraintakeform", "rbSmokeYes");
            DropColumn("dbo.brisatraintakeform", "rbAllergiesNo");
            DropColumn("dbo.brisatraintakeform", "txtAllergiesDescribe");
            DropColumn("dbo.brisatraintakeform", "rbAllergiesYes");
            // These three text columns stand alone, with no Yes/No partner in the list, and are
            // dropped one call each.
            DropColumn("dbo.brisatraintakeform", "txtSurgicalProcedures");
            DropColumn("dbo.brisatraintakeform", "txtMedications");
            DropColumn("dbo.brisatraintakeform", "txtTreatedOther");
            // Eighteen named conditions follow, from Psoriasis to HighCholesterol. Each has four
            // columns ending in No, LimitFunctionNo, LimitFunctionYes and Yes. That makes 18 × 4 =
            // 72 drops, all of which must succeed for the table to lose the whole block.
            DropColumn("dbo.brisatraintakeform", "rbPsoriasisNo");
            DropColumn("dbo.brisatraintakeform", "rbPsoriasisLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbPsoriasisLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbPsoriasisYes");
            DropColumn("dbo.brisatraintakeform", "rbInflammatoryBowelDiseaseNo");
            DropColumn("dbo.brisatraintakeform", "rbInflammatoryBowelDiseaseLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbInflammatoryBowelDiseaseLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbInflammatoryBowelDiseaseYes");
            DropColumn("dbo.brisatraintakeform", "rbRheumatoidArthritisNo");
            DropColumn("dbo.brisatraintakeform", "rbRheumatoidArthritisLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbRheumatoidArthritisLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbRheumatoidArthritisYes");
            DropColumn("dbo.brisatraintakeform", "rbOsteoarthritisNo");
            DropColumn("dbo.brisatraintakeform", "rbOsteoarthritisLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbOsteoarthritisLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbOsteoarthritisYes");
            DropColumn("dbo.brisatraintakeform", "rbAnxietyBipoOCDOrPanicDisorderNo");
            DropColumn("dbo.brisatraintakeform", "rbAnxietyBipoOCDOrPanicDisorderLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbAnxietyBipoOCDOrPanicDisorderLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbAnxietyBipoOCDOrPanicDisorderYes");
            DropColumn("dbo.brisatraintakeform", "rbDepressionNo");
            DropColumn("dbo.brisatraintakeform", "rbDepressionLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbDepressionLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbDepressionYes");
            DropColumn("dbo.brisatraintakeform", "rbCancerNo");
            DropColumn("dbo.brisatraintakeform", "rbCancerLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbCancerLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbCancerYes");
            DropColumn("dbo.brisatraintakeform", "rbAnaemiaOrOtherBloodDiseaseNo");
            DropColumn("dbo.brisatraintakeform", "rbAnaemiaOrOtherBloodDiseaseLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbAnaemiaOrOtherBloodDiseaseLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbAnaemiaOrOtherBloodDiseaseYes");
            // rbUlverOrStocmachDisease and rbCoranaryArteryDisease, further down, are the exact
            // column names used in all four strings of their groups. They must be kept as written
            // for the drop to find them.
            DropColumn("dbo.brisatraintakeform", "rbUlverOrStocmachDiseaseNo");
            DropColumn("dbo.brisatraintakeform", "rbUlverOrStocmachDiseaseLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbUlverOrStocmachDiseaseLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbUlverOrStocmachDiseaseYes");
            DropColumn("dbo.brisatraintakeform", "rbLiverDiseaseNo");
            DropColumn("dbo.brisatraintakeform", "rbLiverDiseaseLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbLiverDiseaseLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbLiverDiseaseYes");
            DropColumn("dbo.brisatraintakeform", "rbKidneyDiseaseNo");
            DropColumn("dbo.brisatraintakeform", "rbKidneyDiseaseLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbKidneyDiseaseLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbKidneyDiseaseYes");
            DropColumn("dbo.brisatraintakeform", "rbDiabetesNo");
            DropColumn("dbo.brisatraintakeform", "rbDiabetesLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbDiabetesLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbDiabetesYes");
            DropColumn("dbo.brisatraintakeform", "rbPeripheralVascularDiseaseNo");
            DropColumn("dbo.brisatraintakeform", "rbPeripheralVascularDiseaseLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbPeripheralVascularDiseaseLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbPeripheralVascularDiseaseYes");
            DropColumn("dbo.brisatraintakeform", "rbChronicObstructivePulmonaryDiseaseNo");
            DropColumn("dbo.brisatraintakeform", "rbChronicObstructivePulmonaryDiseaseLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbChronicObstructivePulmonaryDiseaseLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbChronicObstructivePulmonaryDiseaseYes");
            DropColumn("dbo.brisatraintakeform", "rbCoranaryArteryDiseaseNo");
            DropColumn("dbo.brisatraintakeform", "rbCoranaryArteryDiseaseLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbCoranaryArteryDiseaseLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbCoranaryArteryDiseaseYes");
            DropColumn("dbo.brisatraintakeform", "rbStrokeNo");
            DropColumn("dbo.brisatraintakeform", "rbStrokeLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbStrokeLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbStrokeYes");
            DropColumn("dbo.brisatraintakeform", "rbHighBloodPressureNo");
            DropColumn("dbo.brisatraintakeform", "rbHighBloodPressureLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbHighBloodPressureLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbHighBloodPressureYes");
            // In this group the No and Yes columns are spelled rbHighCholesterol, while the two
            // LimitFunction columns are spelled rbHighColesterol. Each string must match its own
            // column, so making the four names consistent here would break two of the drops.
            DropColumn("dbo.brisatraintakeform", "rbHighCholesterolNo");
            DropColumn("dbo.brisatraintakeform", "rbHighColesterolLimitFunctionNo");
            DropColumn("dbo.brisatraintakeform", "rbHighColesterolLimitFunctionYes");
            DropColumn("dbo.brisatraintakeform", "rbHighCholesterolYes");
            // The investigation block has 12 columns. The rbHadBackProbInvestigatedNo and Yes
            // columns sit at its two ends. Between them, five kinds of investigation each have a
            // cb column paired with a txtInvestigatedDate column, and each date column is queued
            // just before its cb partner.
            DropColumn("dbo.brisatraintakeform", "rbHadBackProbInvestigatedNo");
            DropColumn("dbo.brisatraintakeform", "txtInvestigatedDateEMGNerveConduction");
            DropColumn("dbo.brisatraintakeform", "cbInvestigatedEMGNerveConduction");
            DropColumn("dbo.brisatraintakeform", "txtInvestigatedDateBoneScan");
            DropColumn("dbo.brisatraintakeform", "cbInvestigatedBoneScan");
            DropColumn("dbo.brisatraintakeform", "txtInvestigatedDateMRI");
            DropColumn("dbo.brisatraintakeform", "cbInvestigatedMRI");
            DropColumn("dbo.brisatraintakeform", "txtInvestigatedDateCTScan");
            DropColumn("dbo.brisatraintakeform", "cbInvestigatedCTScan");
            DropColumn("dbo.brisatraintakeform", "txtInvestigatedDateXRay");
            DropColumn("dbo.brisatraintakeform", "cbInvestigatedXRay");
            DropColumn("dbo.brisatraintakeform", "rbHadBackProbInvestigatedYes");
            // txtTriedOther is dropped on its own. Then four named treatments each lose a Helpful
            // and a NoBenefit column, eight in all, with NoBenefit queued first in each pair.
            DropColumn("dbo.brisatraintakeform", "txtTriedOther");
            DropColumn("dbo.brisatraintakeform", "rbAcupunctureNoBenefit");
            DropColumn("dbo.brisatraintakeform", "rbAcupunctureHelpful");
            DropColumn("dbo.brisatraintakeform", "rbMassageNoBenefit");
            DropColumn("dbo.brisatraintakeform", "rbMassageHelpful");
            DropColumn("dbo.brisatraintakeform", "rbPhysiotherapyNoBenefit");
            DropColumn("dbo.brisatraintakeform", "rbPhysiotherapyHelpful");
            DropColumn("dbo.brisatraintakeform", "rbChiropracticNoBenefit");
            DropColumn("dbo.brisatraintakeform", "rbChiropracticHelpful");
            // The four txtHowLong columns and txtGivenUpRecActivitiesBecauseOfPain are single text
            // columns with no partners. Each call removes exactly one of them.
            DropColumn("dbo.brisatraintakeform", "txtHowLongSleepComfortably");
            DropColumn("dbo.brisatraintakeform", "txtHowLongWalkComfortably");
            DropColumn("dbo.brisatraintakeform", "txtHowLongStandComfortably");
            DropColumn("dbo.brisatraintakeform", "txtHowLongSitComfortably");
            DropColumn("dbo.brisatraintakeform", "txtGivenUpRecActivitiesBecauseOfPain");
            // Four rbExercise columns are queued, then the two job-demand groups. In the physical
            // group, txtJobPhysicallyDemandingDesc sits between its No and Yes columns, so that
            // group drops three columns while the mental group drops two.
            DropColumn("dbo.brisatraintakeform", "rbExerciseTwiceOrMorePerWeek");
            DropColumn("dbo.brisatraintakeform", "rbExerciseOnceOrLessPerWeek");
            DropColumn("dbo.brisatraintakeform", "rbExerciseNever");
            DropColumn("dbo.brisatraintakeform", "rbExerciseNeverBecauseLowBackPain");
            DropColumn("dbo.brisatraintakeform", "rbJobMentallyDemandingNo");
            DropColumn("dbo.brisatraintakeform", "rbJobMentallyDemandingYes");
            DropColumn("dbo.brisatraintakeform", "rbJobPhysicallyDemandingNo");
            DropColumn("dbo.brisatraintakeform", "txtJobPhysicallyDemandingDesc");
            DropColumn("dbo.brisatraintakeform", "rbJobPhysicallyDemandingYes");
            // The work-status group has eight columns, from txtWorkingOther through txtWorkDesc.
            // None of the calls refers to another column, so reordering them would change only the
            // order of the SQL statements, not the columns left in the table once all have
            // succeeded.
            DropColumn("dbo.brisatraintakeform", "txtWorkingOther");
            DropColumn("dbo.brisatraintakeform", "rbRetired");
            DropColumn("dbo.brisatraintakeform", "rbStudent");
            DropColumn("dbo.brisatraintakeform", "rbOnDisabilityBenefits");
            DropColumn("dbo.brisatraintakeform", "rbModifiedDuties");
            DropColumn("dbo.brisatraintakeform", "rbNotEmployed");
            DropColumn("dbo.brisatraintakeform", "rbCurrentlyWorking");
            DropColumn("dbo.brisatraintakeform", "txtWorkDesc");
            // The medication group has txtMedicationOther plus Dose, Quantity and WhenStart
            // columns for six medication names. That makes 1 + 6 × 3 = 19 drops, each name's three
            // columns queued WhenStart, Quantity, Dose.
            DropColumn("dbo.brisatraintakeform", "txtMedicationOther");
            DropColumn("dbo.brisatraintakeform", "txtMedicationWhenStartHydromorphone");
            DropColumn("dbo.brisatraintakeform", "txtMedicationQuantityHydromorphone");
            DropColumn("dbo.brisatraintakeform", "txtMedicationDoseHydromorphone");
            DropColumn("dbo.brisatraintakeform", "txtMedicationWhenStartOxycontinOrMorphine");
            DropColumn("dbo.brisatraintakeform", "txtMedicationQuantityOxycontinOrMorphine");
            DropColumn("dbo.brisatraintakeform", "txtMedicationDoseOxycontinOrMorphine");
            DropColumn("dbo.brisatraintakeform", "txtMedicationWhenStartPercocet");
            DropColumn("dbo.brisatraintakeform", "txtMedicationQuantityPercocet");
            DropColumn("dbo.brisatraintakeform", "txtMedicationDosePercocet");
            DropColumn("dbo.brisatraintakeform", "txtMedicationWhenStartTylenol3Or4");
            DropColumn("dbo.brisatraintakeform", "txtMedicationQuantityTylenol3Or4");
            DropColumn("dbo.brisatraintakeform", "txtMedicationDoseTylenol3Or4");
            DropColumn("dbo.brisatraintakeform", "txtMedicationWhenStartPrescriptionAntiInflammatory");
            DropColumn("dbo.brisatraintakeform", "txtMedicationQuantityPrescriptionAntiInflammatory");
            DropColumn("dbo.brisatraintakeform", "txtMedicationDosePrescriptionAntiInflammatory");
            DropColumn("dbo.brisatraintakeform", "txtMedicationWhenStartTylenolOrOtherOTC");
            DropColumn("dbo.brisatraintakeform", "txtMedicationQuantityTylenolOrOtherOTC");
            DropColumn("dbo.brisatraintakeform", "txtMedicationDoseTylenolOrOtherOTC");
            // The bladder group drops a Yes column, a No column and a text column. It is followed
            // by the two symptom text columns and the three rbPainIs columns.
            DropColumn("dbo.brisatraintakeform", "rbBladderChangesNo");
            DropColumn("dbo.brisatraintakeform", "txtBladderChanges");
            DropColumn("dbo.brisatraintakeform", "rbBladderChangesYes");
            DropColumn("dbo.brisatraintakeform", "txtMakesSymptomsBetter");
            DropColumn("dbo.brisatraintakeform", "txtMakesSymptomsWorse");
            DropColumn("dbo.brisatraintakeform", "rbPainIsGettingWorse");
            DropColumn("dbo.brisatraintakeform", "rbPainIsStayingTheSame");
            DropColumn("dbo.brisatraintakeform", "rbPainIsImproving");
            // Eight columns carry the sel prefix: four pain Best/Worst columns and four others.
            // Each is a single drop with no paired Yes/No columns.
            DropColumn("dbo.brisatraintakeform", "selWeaknessInLegOrFoot");
            DropColumn("dbo.brisatraintakeform", "selNumbLegOrFoot");
            DropColumn("dbo.brisatraintakeform", "selLegPain");
            DropColumn("dbo.brisatraintakeform", "selLowBackPain");
            DropColumn("dbo.brisatraintakeform", "selLegPainAtWorst");
            DropColumn("dbo.brisatraintakeform", "selLegPainAtBest");
            DropColumn("dbo.brisatraintakeform", "selBackPainAtWorst");
            DropColumn("dbo.brisatraintakeform", "selBackPainAtBest");
            // The four cbCurrentlyInvolvedIn columns are independent, one per kind of involvement.
            // cbCurrentlyInvolvedInWorersCompensation must keep that spelling to match its column.
            DropColumn("dbo.brisatraintakeform", "cbCurrentlyInvolvedInNoClaim");
            DropColumn("dbo.brisatraintakeform", "cbCurrentlyInvolvedInWorersCompensation");
            DropColumn("dbo.brisatraintakeform", "cbCurrentlyInvolvedInInsuranceClaim");
            DropColumn("dbo.brisatraintakeform", "cbCurrentlyInvolvedInLegalAction");
            // The six rbHowLongCurrentEp columns include digits in their names, such as
            // rbHowLongCurrentEp6to12weeks and rbHowLongCurrentEpGreaterThan12months. The strings
            // must keep that casing and digit order exactly.
            DropColumn("dbo.brisatraintakeform", "rbHowLongCurrentEpNA");
            DropColumn("dbo.brisatraintakeform", "rbHowLongCurrentEpGreaterThan12months");
            DropColumn("dbo.brisatraintakeform", "rbHowLongCurrentEp6to12months");
            DropColumn("dbo.brisatraintakeform", "rbHowLongCurrentEp3to6months");
            DropColumn("dbo.brisatraintakeform", "rbHowLongCurrentEp6to12weeks");
            DropColumn("dbo.brisatraintakeform", "rbHowLongCurrentEpLessThan6weeks");
            // The surgery and prior-history items each drop a No column, a describe text column
            // and a Yes column, three columns apiece, queued in that order.
            DropColumn("dbo.brisatraintakeform", "rbHadSurgeryForBackProbNo");
            DropColumn("dbo.brisatraintakeform", "txtHadSurgeryForBackProbDescribe");
            DropColumn("dbo.brisatraintakeform", "rbHadSurgeryForBackProbYes");
            DropColumn("dbo.brisatraintakeform", "rbPrevHistOfBackProbNo");
            DropColumn("dbo.brisatraintakeform", "txtPrevHistOfBackProbDescribe");
            DropColumn("dbo.brisatraintakeform", "rbPrevHistOfBackProbYes");
            // The three rbBackProbStart columns are dropped together. rbBackProbStartInury is the
            // name as the table has it.
            DropColumn("dbo.brisatraintakeform", "rbBackProbStartNoSpecificCause");
            DropColumn("dbo.brisatraintakeform", "rbBackProbStartAccident");
            DropColumn("dbo.brisatraintakeform", "rbBackProbStartInury");
            // The five rbWorstPain columns are the final drops. When their statements run, all
            // earlier columns in this list have already been removed, provided no earlier
            // statement failed.
            DropColumn("dbo.brisatraintakeform", "rbWorstPainStopEverNo");
            DropColumn("dbo.brisatraintakeform", "rbWorstPainStopEverYes");
            DropColumn("dbo.brisatraintakeform", "rbWorstPainEqual");
            DropColumn("dbo.brisatraintakeform", "rbWorstPainLeg");
            // This is the last of the 303 queued operations. Nothing reaches the database until
            // Down returns and the migrator generates SQL from the full list in this same order.
            DropColumn("dbo.brisatraintakeform", "rbWorstPainBack");
        }
    }
}

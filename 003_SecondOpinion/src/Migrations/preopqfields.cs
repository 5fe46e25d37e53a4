/*
 * Extends the existing dbo.preopquestionnaire table with the columns of a pre-operative
 * questionnaire form, and can remove them again. Up adds one column per form field, in form order.
 * Free-text answers become non-Unicode strings and check-box answers become non-nullable booleans.
 * Down drops each of those names in exactly the reverse order. The migration runner calls Up when
 * moving the database past this step and Down when rolling back, using the id and model snapshot
 * returned by the other half of this partial class; Up and Down must list the same names, so an
 * edit to one needs a matching edit to the other.
 */
namespace SecondOpinion.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class preopqfields : DbMigration
    {
        /// <summary>
        /// Only records schema operations; the runner turns them into SQL and executes it after
        /// this method returns. Every call names the table with its dbo schema prefix, so that
        /// table must already exist there or the generated ALTER statements fail. Columns are added
        /// one operation each, in the order written here.
        /// </summary>
        public override void Up()
        {
            // String with unicode false and no maxLength lets the provider choose its default
            // non-Unicode text type. Characters outside that column's character set may not
            // survive a round trip. No nullable argument is passed, so these text columns accept
            // null, and rows already in the table get null.
            AddColumn("dbo.preopquestionnaire", "PatientName", c => c.String(unicode: false));
            // The date of birth is stored as text rather than a date type, so the database neither
            // checks its format nor orders it by time; parsing and validation fall to whatever
            // code reads and writes it.
            AddColumn("dbo.preopquestionnaire", "PatientDOB", c => c.String(unicode: false));
            AddColumn("dbo.preopquestionnaire", "MedicareNumber", c => c.String(unicode: false));
            AddColumn("dbo.preopquestionnaire", "HospitalIdentificationNumber", c => c.String(unicode: false));
            // Date is also text, so comparisons and sorting work character by character: in a
            // month/day/year layout, "02/01/2023" sorts before "12/31/2022" even though it is the
            // later day.
            AddColumn("dbo.preopquestionnaire", "Date", c => c.String(unicode: false));
            // Booleans are declared nullable false, so every row must hold a value, including rows
            // already present when this runs; adding them to a populated table depends on the
            // generated statement giving those rows a default. The three QCompletedBy flags are
            // separate columns, so any combination can be stored, including none or all three set.
            AddColumn("dbo.preopquestionnaire", "QCompletedByPatient", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "QCompletedByPartner", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "QCompletedByOther", c => c.Boolean(nullable: false));
            // This text goes with QCompletedByOther, but the schema does not link them: details
            // may be present while the flag is false, or null while it is true.
            AddColumn("dbo.preopquestionnaire", "QCompletedByOtherDetails", c => c.String(unicode: false));
            // The consultation date and surgeon are plain nullable text with no link to any other
            // table, so the surgeon is stored as entered rather than as a reference.
            AddColumn("dbo.preopquestionnaire", "SurgicalConsultationDate", c => c.String(unicode: false));
            AddColumn("dbo.preopquestionnaire", "SurgicalConsultationSurgeon", c => c.String(unicode: false));
            // The planned surgery date has the same text-ordering behaviour as Date above, so it
            // cannot be compared as a date inside SQL without conversion.
            AddColumn("dbo.preopquestionnaire", "PlannedSurgeryDate", c => c.String(unicode: false));
            // The three ReviewedForPrep flags are independent non-null booleans; nothing stops
            // NoMaterials being true together with either of the other two.
            AddColumn("dbo.preopquestionnaire", "ReviewedForPrepNoMaterials", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ReviewedForPrepAGuide", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ReviewedForPrepWhatToKnow", c => c.Boolean(nullable: false));
            // Down drops this column by the same literal string, so any rename must change both
            // places exactly as they stand.
            AddColumn("dbo.preopquestionnaire", "SurgeryPlannedLefJointReplacement", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SurgeryPlannedRightJointReplacement", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SurgeryPlannedTotalHipReplacement", c => c.Boolean(nullable: false));
            // The four approach flags after TotalHipReplacement are independent columns, so the
            // schema allows several or none of them to be true at once.
            AddColumn("dbo.preopquestionnaire", "SurgeryPlannedTHRALateral", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SurgeryPlannedTHRAPosterior", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SurgeryPlannedTHRAAnterior", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SurgeryPlannedTHRAUnknown", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SurgeryPlannedRevisionOfTHR", c => c.Boolean(nullable: false));
            // This previous-surgery date is nullable text with no constraint linking it to the
            // revision flag above, so it may be filled while that flag is false.
            AddColumn("dbo.preopquestionnaire", "SurgeryPlannedDateOfPreviousTHRSurgery", c => c.String(unicode: false));
            AddColumn("dbo.preopquestionnaire", "SurgeryPlannedTotalKneeReplacement", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SurgeryPlannedRevisionOfRKR", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SurgeryPlannedDateOfPreviousTKRSurgery", c => c.String(unicode: false));
            // From here the general-health block repeats one pattern: a non-null boolean for a
            // condition followed by a nullable Details text for that condition.
            AddColumn("dbo.preopquestionnaire", "GenHealthPrevOthoSurgery", c => c.Boolean(nullable: false));
            // This literal and the flag name just above it are spelled independently; any query
            // and the matching DropColumn must use each one exactly as written.
            AddColumn("dbo.preopquestionnaire", "GenHealthPrevOrthoSurgeryDetails", c => c.String(unicode: false));
            AddColumn("dbo.preopquestionnaire", "GenHealthRheumOrOsteroInJoints", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "GenHealthRheumOrOsteroInJointsDetails", c => c.String(unicode: false));
            AddColumn("dbo.preopquestionnaire", "GenHealthDiabetes", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "GenHealthDiabetesDetails", c => c.String(unicode: false));
            AddColumn("dbo.preopquestionnaire", "GenHealthDeclineInMemoryOrThinking", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "GenHealthDeclineInMemoryOrThinkingDetails", c => c.String(unicode: false));
            // The flag and its Details column use different literal stems, so code that pairs them
            // by building names from a shared prefix would not find both.
            AddColumn("dbo.preopquestionnaire", "GenHealthCardiaCondition", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "GenHealthCardiacConditionDetails", c => c.String(unicode: false));
            AddColumn("dbo.preopquestionnaire", "GenHealthNeuroCondition", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "GenHealthNeuroConditionDetails", c => c.String(unicode: false));
            AddColumn("dbo.preopquestionnaire", "GenHealthObesity", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "GenHealthObesityDetails", c => c.String(unicode: false));
            AddColumn("dbo.preopquestionnaire", "GenHealthOther", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "GenHealthOtherDetails", c => c.String(unicode: false));
            // Two independent flags describe where the patient stays, plus details for the other
            // case; both flags can be true or both false.
            AddColumn("dbo.preopquestionnaire", "StayAfterSurgCurrentHome", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "StayAfterSurgOther", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "StayAfterSurgOtherDetails", c => c.String(unicode: false));
            // The support section covers live-in, visiting, assisted-living-facility and other
            // support. Each has a main flag, a set of task flags, and a confirmed Yes/No pair,
            // with Details text only for the other case.
            AddColumn("dbo.preopquestionnaire", "SupportUnsure", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SupportLiveInPerson", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SupportLiveInWithHygiene", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SupportLiveInWithMealPrep", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SupportLiveInWithHomeCare", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SupportLiveInWithYardCare", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SupportLiveInWithPetCare", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SupportLiveInWithNecessaryErrands", c => c.Boolean(nullable: false));
            // Yes and No are two separate non-null booleans rather than one nullable column. Both
            // false can stand for an unanswered question, but both true is also storable, so code
            // reading the pair has to decide how to treat it.
            AddColumn("dbo.preopquestionnaire", "SupportLiveInConfirmedSupportYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SupportLiveInConfirmedSupportNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SupportVisiting", c => c.Boolean(nullable: false));
            // This literal is spelled differently from the live-in hygiene column above; queries
            // and the DropColumn in Down must use it exactly as written.
            AddColumn("dbo.preopquestionnaire", "SupportVisitingWithHygeine", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SupportVisitingWithMealPrep", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SupportVisitingWithHomeCare", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SupportVisitingWithYardCare", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SupportVisitingWithPetCare", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SupportVisitingWithNecessaryErrands", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SupportVisitingConfirmedSupportYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SupportVisitingConfirmedSupportNo", c => c.Boolean(nullable: false));
            // The assisted-living-facility group repeats the live-in task list, but its
            // confirmation columns are named ConfirmedYes and ConfirmedNo without the word
            // Support.
            AddColumn("dbo.preopquestionnaire", "SupportAssistLivingFacil", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SupportAssistLivingFacilWithHygiene", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SupportAssistLivingFacilWithMealPrep", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SupportAssistLivingFacilWithHomeCare", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SupportAssistLivingFacilWithYardCare", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SupportAssistLivingFacilWithPetCare", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SupportAssistLivingFacilWithNecessaryErrands", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SupportAssistLivingFacilConfirmedYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SupportAssistLivingFacilConfirmedNo", c => c.Boolean(nullable: false));
            // The other-support group places a nullable Details text between its flag and its
            // Yes/No confirmation pair; it has no task flags.
            AddColumn("dbo.preopquestionnaire", "SupportOther", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SupportOtherDetails", c => c.String(unicode: false));
            AddColumn("dbo.preopquestionnaire", "SupportOtherConfirmedYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "SupportOtherConfirmedNo", c => c.Boolean(nullable: false));
            // Whether the home is on one level is stored as a Yes/No boolean pair, followed by
            // independent flags for the kind of building and an other option with details.
            AddColumn("dbo.preopquestionnaire", "LivingStructOneLevelYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "LivingStructOneLevelNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "LivingStructApartmentOrCondo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "LivingStructAssistLiving", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "LivingStructHouse", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "LivingStructOther", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "LivingStructOtherDetails", c => c.String(unicode: false));
            // Entry to the building is described by independent flags for stairs, ramp and
            // elevator, so a home with both stairs and a ramp can set both.
            AddColumn("dbo.preopquestionnaire", "EnterStructStairs", c => c.Boolean(nullable: false));
            // The stair count is text, so non-numeric entries are accepted and sorting is by
            // character: "12" sorts before "3". Numeric use needs parsing first.
            AddColumn("dbo.preopquestionnaire", "EnterStructStairsCount", c => c.String(unicode: false));
            // The railings Yes/No pair is stored whether or not EnterStructStairs is true; the
            // schema does not make it depend on that flag.
            AddColumn("dbo.preopquestionnaire", "EnterStructStairsHaveRailingsYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "EnterStructStairsHaveRailingsNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "EnterStructRamp", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "EnterStructElevator", c => c.Boolean(nullable: false));
            // The accessible-level flags are independent, followed by other-level details and a
            // text stair count with the same text caveats as EnterStructStairsCount.
            AddColumn("dbo.preopquestionnaire", "AccessLevelBasement", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "AccessLevelMain", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "AccessLevelUpper", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "AccessLevelOther", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "AccessLevelOtherDetails", c => c.String(unicode: false));
            AddColumn("dbo.preopquestionnaire", "AccessLevelStairsCount", c => c.String(unicode: false));
            // MobilityAidNone is just another non-null flag alongside the aids, so nothing in the
            // schema stops None being true together with an aid.
            AddColumn("dbo.preopquestionnaire", "MobilityAidNone", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "MobilityAidCrutches", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "MobilityAidWalkerNoWheels", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "MobilityAidCane", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "MobilityAidQuadProngCane", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "MobilityAidWheelChair", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "MobilityAidWalker2Wheels", c => c.Boolean(nullable: false));
            // Each shower kind has its own flag followed by Yes/No pairs for that kind's features.
            // For example, a walk-in shower with a seat and a curtain sets ShowerTypeWalkIn,
            // BuiltInSeatYes and CurtainYes.
            AddColumn("dbo.preopquestionnaire", "ShowerTypeJacuzziOrSoakerTub", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeStandard", c => c.Boolean(nullable: false));
            // The standard shower's feature pairs are separate columns from the walk-in ones
            // below, even where the feature name is the same.
            AddColumn("dbo.preopquestionnaire", "ShowerTypeStandardSlidingDoorYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeStandardSlidingDoorNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeStandardCurtainYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeStandardCurtainNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeStandardHandHeldYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeStandardHandHeldNo", c => c.Boolean(nullable: false));
            // Walk-in shower features use SlidingDoors in their names, while the standard shower
            // above uses SlidingDoor; each literal must be matched exactly.
            AddColumn("dbo.preopquestionnaire", "ShowerTypeWalkIn", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeWalkInBuiltInSeatYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeWalkInBuiltInSeatNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeWalkInCurtainYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeWalkInCurtainNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeWalkInSlidingDoorsYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeWalkInSlidingDoorsNo", c => c.Boolean(nullable: false));
            // The walk-in tub repeats the walk-in shower's three feature pairs under its own
            // column names.
            AddColumn("dbo.preopquestionnaire", "ShowerTypeWalkInTub", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeWalkInTubBuiltInSeatYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeWalkInTubBuiltInSeatNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeWalkInTubCurtainYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeWalkInTubCurtainNo", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeWalkInTubSlidingDoorsYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ShowerTypeWalkInTubSlidingDoorsNo", c => c.Boolean(nullable: false));
            // Toileting aids are independent non-null flags, with a separate None flag that the
            // schema does not make exclusive.
            AddColumn("dbo.preopquestionnaire", "ToiletingAidNone", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ToiletingAidGrabBars", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ToiletingAidComfortHeight", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ToiletingAidRaisedToiletSeat", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ToiletingAidRaisedToiletSeatWithArms", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ToiletingAidToiletFrame", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ToiletingAidCommodeChairOverToilet", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ToiletingAidCommodeChairFreeStandWithWheels", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ToiletingAidCommodeChairFreeStandWithOutWheels", c => c.Boolean(nullable: false));
            // The final question stores Yes and No as separate flags with the details text between
            // them, so the column order differs from the Yes/No pairs elsewhere.
            AddColumn("dbo.preopquestionnaire", "ConcernsYes", c => c.Boolean(nullable: false));
            AddColumn("dbo.preopquestionnaire", "ConcernsDetails", c => c.String(unicode: false));
            // This is the last column added, so it is the first one Down drops.
            AddColumn("dbo.preopquestionnaire", "ConcernsNo", c => c.Boolean(nullable: false));
        }
        
        /// <summary>
        /// Reverses Up by dropping every column it added, from ConcernsNo back to PatientName.
        /// Dropping a column discards its data, so rolling back loses every answer stored in these
        /// fields. Running Up again recreates the text columns empty and the flags with whatever
        /// default the provider supplies.
        /// </summary>
        public override void Down()
        {
            // Each DropColumn must name a column that Up created; if a column has since been
            // renamed or removed outside migrations, that drop fails and the rollback stops with
            // an error.
            DropColumn("dbo.preopquestionnaire", "ConcernsNo");
            DropColumn("dbo.preopquestionnaire", "ConcernsDetails");
            DropColumn("dbo.preopquestionnaire", "ConcernsYes");
            // The toileting-aid columns are dropped in reverse of their order in Up.
            DropColumn("dbo.preopquestionnaire", "ToiletingAidCommodeChairFreeStandWithOutWheels");
            DropColumn("dbo.preopquestionnaire", "ToiletingAidCommodeChairFreeStandWithWheels");
            DropColumn("dbo.preopquestionnaire", "ToiletingAidCommodeChairOverToilet");
            DropColumn("dbo.preopquestionnaire", "ToiletingAidToiletFrame");
            DropColumn("dbo.preopquestionnaire", "ToiletingAidRaisedToiletSeatWithArms");
            DropColumn("dbo.preopquestionnaire", "ToiletingAidRaisedToiletSeat");
            DropColumn("dbo.preopquestionnaire", "ToiletingAidComfortHeight");
            DropColumn("dbo.preopquestionnaire", "ToiletingAidGrabBars");
            DropColumn("dbo.preopquestionnaire", "ToiletingAidNone");
            // The shower columns are removed from the walk-in tub group back to the Jacuzzi flag,
            // the reverse of the order Up added them in.
            DropColumn("dbo.preopquestionnaire", "ShowerTypeWalkInTubSlidingDoorsNo");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeWalkInTubSlidingDoorsYes");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeWalkInTubCurtainNo");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeWalkInTubCurtainYes");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeWalkInTubBuiltInSeatNo");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeWalkInTubBuiltInSeatYes");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeWalkInTub");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeWalkInSlidingDoorsNo");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeWalkInSlidingDoorsYes");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeWalkInCurtainNo");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeWalkInCurtainYes");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeWalkInBuiltInSeatNo");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeWalkInBuiltInSeatYes");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeWalkIn");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeStandardHandHeldNo");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeStandardHandHeldYes");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeStandardCurtainNo");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeStandardCurtainYes");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeStandardSlidingDoorNo");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeStandardSlidingDoorYes");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeStandard");
            DropColumn("dbo.preopquestionnaire", "ShowerTypeJacuzziOrSoakerTub");
            // The mobility-aid flags go next, ending with MobilityAidNone, which was the first of
            // that group in Up.
            DropColumn("dbo.preopquestionnaire", "MobilityAidWalker2Wheels");
            DropColumn("dbo.preopquestionnaire", "MobilityAidWheelChair");
            DropColumn("dbo.preopquestionnaire", "MobilityAidQuadProngCane");
            DropColumn("dbo.preopquestionnaire", "MobilityAidCane");
            DropColumn("dbo.preopquestionnaire", "MobilityAidWalkerNoWheels");
            DropColumn("dbo.preopquestionnaire", "MobilityAidCrutches");
            DropColumn("dbo.preopquestionnaire", "MobilityAidNone");
            // The access-level text count and details go before their flags, the reverse of the
            // order in Up.
            DropColumn("dbo.preopquestionnaire", "AccessLevelStairsCount");
            DropColumn("dbo.preopquestionnaire", "AccessLevelOtherDetails");
            DropColumn("dbo.preopquestionnaire", "AccessLevelOther");
            DropColumn("dbo.preopquestionnaire", "AccessLevelUpper");
            DropColumn("dbo.preopquestionnaire", "AccessLevelMain");
            DropColumn("dbo.preopquestionnaire", "AccessLevelBasement");
            // The entry-structure columns, including the text stair count, are dropped from
            // elevator back to stairs.
            DropColumn("dbo.preopquestionnaire", "EnterStructElevator");
            DropColumn("dbo.preopquestionnaire", "EnterStructRamp");
            DropColumn("dbo.preopquestionnaire", "EnterStructStairsHaveRailingsNo");
            DropColumn("dbo.preopquestionnaire", "EnterStructStairsHaveRailingsYes");
            DropColumn("dbo.preopquestionnaire", "EnterStructStairsCount");
            DropColumn("dbo.preopquestionnaire", "EnterStructStairs");
            // The living-structure group ends with the one-level Yes/No pair, the reverse of its
            // order in Up.
            DropColumn("dbo.preopquestionnaire", "LivingStructOtherDetails");
            DropColumn("dbo.preopquestionnaire", "LivingStructOther");
            DropColumn("dbo.preopquestionnaire", "LivingStructHouse");
            DropColumn("dbo.preopquestionnaire", "LivingStructAssistLiving");
            DropColumn("dbo.preopquestionnaire", "LivingStructApartmentOrCondo");
            DropColumn("dbo.preopquestionnaire", "LivingStructOneLevelNo");
            DropColumn("dbo.preopquestionnaire", "LivingStructOneLevelYes");
            // The support groups are dropped from other support back to SupportUnsure; the
            // literals here must match Up's, including the visiting hygiene spelling.
            DropColumn("dbo.preopquestionnaire", "SupportOtherConfirmedNo");
            DropColumn("dbo.preopquestionnaire", "SupportOtherConfirmedYes");
            DropColumn("dbo.preopquestionnaire", "SupportOtherDetails");
            DropColumn("dbo.preopquestionnaire", "SupportOther");
            DropColumn("dbo.preopquestionnaire", "SupportAssistLivingFacilConfirmedNo");
            DropColumn("dbo.preopquestionnaire", "SupportAssistLivingFacilConfirmedYes");
            DropColumn("dbo.preopquestionnaire", "SupportAssistLivingFacilWithNecessaryErrands");
            DropColumn("dbo.preopquestionnaire", "SupportAssistLivingFacilWithPetCare");
            DropColumn("dbo.preopquestionnaire", "SupportAssistLivingFacilWithYardCare");
            DropColumn("dbo.preopquestionnaire", "SupportAssistLivingFacilWithHomeCare");
            DropColumn("dbo.preopquestionnaire", "SupportAssistLivingFacilWithMealPrep");
            DropColumn("dbo.preopquestionnaire", "SupportAssistLivingFacilWithHygiene");
            DropColumn("dbo.preopquestionnaire", "SupportAssistLivingFacil");
            DropColumn("dbo.preopquestionnaire", "SupportVisitingConfirmedSupportNo");
            DropColumn("dbo.preopquestionnaire", "SupportVisitingConfirmedSupportYes");
            DropColumn("dbo.preopquestionnaire", "SupportVisitingWithNecessaryErrands");
            DropColumn("dbo.preopquestionnaire", "SupportVisitingWithPetCare");
            DropColumn("dbo.preopquestionnaire", "SupportVisitingWithYardCare");
            DropColumn("dbo.preopquestionnaire", "SupportVisitingWithHomeCare");
            DropColumn("dbo.preopquestionnaire", "SupportVisitingWithMealPrep");
            DropColumn("dbo.preopquestionnaire", "SupportVisitingWithHygeine");
            DropColumn("dbo.preopquestionnaire", "SupportVisiting");
            // The live-in support columns are dropped last in the support section because Up added
            // them first.
            DropColumn("dbo.preopquestionnaire", "SupportLiveInConfirmedSupportNo");
            DropColumn("dbo.preopquestionnaire", "SupportLiveInConfirmedSupportYes");
            DropColumn("dbo.preopquestionnaire", "SupportLiveInWithNecessaryErrands");
            DropColumn("dbo.preopquestionnaire", "SupportLiveInWithPetCare");
            DropColumn("dbo.preopquestionnaire", "SupportLiveInWithYardCare");
            DropColumn("dbo.preopquestionnaire", "SupportLiveInWithHomeCare");
            DropColumn("dbo.preopquestionnaire", "SupportLiveInWithMealPrep");
            DropColumn("dbo.preopquestionnaire", "SupportLiveInWithHygiene");
            DropColumn("dbo.preopquestionnaire", "SupportLiveInPerson");
            DropColumn("dbo.preopquestionnaire", "SupportUnsure");
            // The stay-after-surgery columns come next, with the details dropped before the flags.
            DropColumn("dbo.preopquestionnaire", "StayAfterSurgOtherDetails");
            DropColumn("dbo.preopquestionnaire", "StayAfterSurgOther");
            DropColumn("dbo.preopquestionnaire", "StayAfterSurgCurrentHome");
            // The general-health pairs are dropped with each Details column before its flag,
            // mirroring Up, where each flag came first.
            DropColumn("dbo.preopquestionnaire", "GenHealthOtherDetails");
            DropColumn("dbo.preopquestionnaire", "GenHealthOther");
            DropColumn("dbo.preopquestionnaire", "GenHealthObesityDetails");
            DropColumn("dbo.preopquestionnaire", "GenHealthObesity");
            DropColumn("dbo.preopquestionnaire", "GenHealthNeuroConditionDetails");
            DropColumn("dbo.preopquestionnaire", "GenHealthNeuroCondition");
            DropColumn("dbo.preopquestionnaire", "GenHealthCardiacConditionDetails");
            DropColumn("dbo.preopquestionnaire", "GenHealthCardiaCondition");
            DropColumn("dbo.preopquestionnaire", "GenHealthDeclineInMemoryOrThinkingDetails");
            DropColumn("dbo.preopquestionnaire", "GenHealthDeclineInMemoryOrThinking");
            DropColumn("dbo.preopquestionnaire", "GenHealthDiabetesDetails");
            DropColumn("dbo.preopquestionnaire", "GenHealthDiabetes");
            DropColumn("dbo.preopquestionnaire", "GenHealthRheumOrOsteroInJointsDetails");
            DropColumn("dbo.preopquestionnaire", "GenHealthRheumOrOsteroInJoints");
            DropColumn("dbo.preopquestionnaire", "GenHealthPrevOrthoSurgeryDetails");
            DropColumn("dbo.preopquestionnaire", "GenHealthPrevOthoSurgery");
            // The planned-surgery columns are removed from the knee entries back to the first
            // joint-replacement flag.
            DropColumn("dbo.preopquestionnaire", "SurgeryPlannedDateOfPreviousTKRSurgery");
            DropColumn("dbo.preopquestionnaire", "SurgeryPlannedRevisionOfRKR");
            DropColumn("dbo.preopquestionnaire", "SurgeryPlannedTotalKneeReplacement");
            DropColumn("dbo.preopquestionnaire", "SurgeryPlannedDateOfPreviousTHRSurgery");
            DropColumn("dbo.preopquestionnaire", "SurgeryPlannedRevisionOfTHR");
            DropColumn("dbo.preopquestionnaire", "SurgeryPlannedTHRAUnknown");
            DropColumn("dbo.preopquestionnaire", "SurgeryPlannedTHRAAnterior");
            DropColumn("dbo.preopquestionnaire", "SurgeryPlannedTHRAPosterior");
            DropColumn("dbo.preopquestionnaire", "SurgeryPlannedTHRALateral");
            DropColumn("dbo.preopquestionnaire", "SurgeryPlannedTotalHipReplacement");
            DropColumn("dbo.preopquestionnaire", "SurgeryPlannedRightJointReplacement");
            DropColumn("dbo.preopquestionnaire", "SurgeryPlannedLefJointReplacement");
            // The preparation-review flags and the consultation and planning text columns follow
            // in reverse.
            DropColumn("dbo.preopquestionnaire", "ReviewedForPrepWhatToKnow");
            DropColumn("dbo.preopquestionnaire", "ReviewedForPrepAGuide");
            DropColumn("dbo.preopquestionnaire", "ReviewedForPrepNoMaterials");
            DropColumn("dbo.preopquestionnaire", "PlannedSurgeryDate");
            DropColumn("dbo.preopquestionnaire", "SurgicalConsultationSurgeon");
            DropColumn("dbo.preopquestionnaire", "SurgicalConsultationDate");
            // The completed-by columns are dropped with the details first, then the three flags.
            DropColumn("dbo.preopquestionnaire", "QCompletedByOtherDetails");
            DropColumn("dbo.preopquestionnaire", "QCompletedByOther");
            DropColumn("dbo.preopquestionnaire", "QCompletedByPartner");
            DropColumn("dbo.preopquestionnaire", "QCompletedByPatient");
            DropColumn("dbo.preopquestionnaire", "Date");
            DropColumn("dbo.preopquestionnaire", "HospitalIdentificationNumber");
            DropColumn("dbo.preopquestionnaire", "MedicareNumber");
            DropColumn("dbo.preopquestionnaire", "PatientDOB");
            // PatientName was the first column Up added, so dropping it last returns the table to
            // its shape before Up ran, provided nothing else changed the table in between.
            DropColumn("dbo.preopquestionnaire", "PatientName");
        }
    }
}

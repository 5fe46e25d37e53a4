<%@ Page Language="C#" Inherits="SecondOpinion.forms.BRISATRAPatientFollowUpForm" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>VALBELIO Patient Follow-Up Form</title></head>
<body>
  <form id="Form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="false" />
    <h1>VALBELIO Patient Follow-Up Form</h1>
    <asp:Literal ID="Literal0" runat="server" />
    <asp:HiddenField ID="hfId" runat="server" />
    <asp:HiddenField ID="hfIsLocked" runat="server" />
    <asp:HiddenField ID="hfHasRightToLock" runat="server" />
    <asp:HiddenField ID="hfLockedByUsername" runat="server" />
    <asp:HiddenField ID="hfDocumentID" runat="server" />
    <asp:HiddenField ID="hfPatientID" runat="server" />
    <asp:HiddenField ID="hfReferralID" runat="server" />
    <asp:HiddenField ID="hfIsEditing" runat="server" />
    <asp:HiddenField ID="hfIsPatientUserOpening" runat="server" />
    <input type="hidden" id="hidIsEditing" runat="server" />
    <asp:HiddenField ID="hfDateFormat" runat="server" />
    <asp:HiddenField ID="hidCanCustomize" runat="server" />
    <asp:HiddenField ID="hfImageDefArray" runat="server" />
    <asp:HiddenField ID="hfJSTranslations" runat="server" />
    <div id="divLanguage" runat="server"></div>
    <div id="divTopBarEdit" runat="server">
      <asp:Literal ID="Literal306" runat="server" />
      <button type="button" id="btnEdit" runat="server">Edit</button>
    </div>
    <div id="divTopBarCancel" runat="server">
      <asp:Literal ID="Literal307" runat="server" />
      <button type="button" id="btnCancel" runat="server">Cancel</button>
    </div>
    <div id="divTopBarDraft" runat="server">
      <asp:Literal ID="Literal308" runat="server" />
      <button type="button" id="btnDraft" runat="server">Draft</button>
    </div>
    <div id="divTopBarLock" runat="server">
      <asp:Literal ID="Literal309" runat="server" />
    <span id="lblLockedBy" runat="server"></span>
      <button type="button" id="btnLock" runat="server">Lock</button>
    </div>
    <div id="divTopBarPrint" runat="server">
      <asp:Literal ID="Literal21" runat="server" />
    </div>
    <div id="divTopBarFax" runat="server">
      <asp:Literal ID="Literal310" runat="server" />
    </div>
    <span id="ddlLanguages" runat="server"></span>
    <asp:Literal ID="Literal1" runat="server" />
    <asp:Literal ID="Literal6" runat="server" />
    <asp:Literal ID="Literal70" runat="server" />
    <asp:Literal ID="Literal71" runat="server" />
    <asp:Literal ID="Literal7" runat="server" />
    <asp:Literal ID="lString25" runat="server" />
    <asp:Literal ID="Literal38" runat="server" />
    <asp:Literal ID="Literal39" runat="server" />
    <asp:Literal ID="lString26" runat="server" />
    <asp:Literal ID="Literal40" runat="server" />
    <asp:Literal ID="Literal41" runat="server" />
    <asp:Literal ID="Literal8" runat="server" />
    <asp:Literal ID="lString27" runat="server" />
    <asp:Literal ID="Literal42" runat="server" />
    <asp:Literal ID="Literal43" runat="server" />
    <asp:Literal ID="lString28" runat="server" />
    <asp:Literal ID="Literal44" runat="server" />
    <asp:Literal ID="Literal45" runat="server" />
    <asp:Literal ID="Literal24" runat="server" />
    <asp:Literal ID="lString29" runat="server" />
    <asp:Literal ID="lString15" runat="server" />
    <asp:Literal ID="lString16" runat="server" />
    <asp:Literal ID="lString17" runat="server" />
    <asp:Literal ID="lString18" runat="server" />
    <asp:Literal ID="Literal9" runat="server" />
    <asp:Literal ID="Literal10" runat="server" />
    <asp:Literal ID="Literal46" runat="server" />
    <asp:Literal ID="Literal47" runat="server" />
    <asp:Literal ID="Literal48" runat="server" />
    <asp:Literal ID="Literal49" runat="server" />
    <asp:Literal ID="Literal50" runat="server" />
    <asp:Literal ID="Literal51" runat="server" />
    <asp:Literal ID="Literal11" runat="server" />
    <asp:Literal ID="Literal52" runat="server" />
    <asp:Literal ID="Literal53" runat="server" />
    <asp:Literal ID="Literal54" runat="server" />
    <asp:Literal ID="Literal55" runat="server" />
    <asp:Literal ID="Literal56" runat="server" />
    <asp:Literal ID="Literal57" runat="server" />
    <asp:Literal ID="Literal12" runat="server" />
    <asp:Literal ID="Literal58" runat="server" />
    <asp:Literal ID="Literal59" runat="server" />
    <asp:Literal ID="Literal60" runat="server" />
    <asp:Literal ID="Literal61" runat="server" />
    <asp:Literal ID="Literal62" runat="server" />
    <asp:Literal ID="Literal63" runat="server" />
    <asp:Literal ID="Literal13" runat="server" />
    <asp:Literal ID="Literal64" runat="server" />
    <asp:Literal ID="Literal65" runat="server" />
    <asp:Literal ID="Literal66" runat="server" />
    <asp:Literal ID="Literal67" runat="server" />
    <asp:Literal ID="Literal68" runat="server" />
    <asp:Literal ID="Literal69" runat="server" />
    <asp:Literal ID="Literal14" runat="server" />
    <input type="radio" id="rbPainIsImproving" name="rbPainIs" runat="server" /><label for="rbPainIsImproving">Pain Is Improving</label><br />
    <asp:Literal ID="lString97" runat="server" />
    <input type="radio" id="rbPainIsStayingTheSame" name="rbPainIs" runat="server" /><label for="rbPainIsStayingTheSame">Pain Is Staying The Same</label><br />
    <asp:Literal ID="lString98" runat="server" />
    <input type="radio" id="rbPainIsGettingWorse" name="rbPainIs" runat="server" /><label for="rbPainIsGettingWorse">Pain Is Getting Worse</label><br />
    <asp:Literal ID="lString99" runat="server" />
    <asp:Literal ID="Literal22" runat="server" />
    <input type="radio" id="rbHealthChangesYes" name="rbHealthChanges" runat="server" /><label for="rbHealthChangesYes">Health Changes Yes</label><br />
    <asp:Literal ID="lString82_1" runat="server" />
    <asp:Literal ID="lString6_2" runat="server" />
    <input type="radio" id="rbHealthChangesNo" name="rbHealthChanges" runat="server" /><label for="rbHealthChangesNo">Health Changes No</label><br />
    <asp:Literal ID="lString83_1" runat="server" />
    <asp:Literal ID="Literal23" runat="server" />
    <input type="radio" id="rbMedChangesYes" name="rbMedChanges" runat="server" /><label for="rbMedChangesYes">Med Changes Yes</label><br />
    <asp:Literal ID="Literal2" runat="server" />
    <asp:Literal ID="Literal3" runat="server" />
    <input type="radio" id="rbMedChangesNo" name="rbMedChanges" runat="server" /><label for="rbMedChangesNo">Med Changes No</label><br />
    <asp:Literal ID="Literal4" runat="server" />
    <asp:Literal ID="Literal25" runat="server" />
    <input type="radio" id="rbPainTreatmentsYes" name="rbPainTreatments" runat="server" /><label for="rbPainTreatmentsYes">Pain Treatments Yes</label><br />
    <asp:Literal ID="Literal5" runat="server" />
    <asp:Literal ID="Literal15" runat="server" />
    <input type="radio" id="rbPainTreatmentsNo" name="rbPainTreatments" runat="server" /><label for="rbPainTreatmentsNo">Pain Treatments No</label><br />
    <asp:Literal ID="Literal16" runat="server" />
    <asp:Literal ID="Literal26" runat="server" />
    <input type="radio" id="rbEmploymentChangedYes" name="rbEmploymentChanged" runat="server" /><label for="rbEmploymentChangedYes">Employment Changed Yes</label><br />
    <asp:Literal ID="Literal17" runat="server" />
    <asp:Literal ID="Literal18" runat="server" />
    <input type="radio" id="rbEmploymentChangedNo" name="rbEmploymentChanged" runat="server" /><label for="rbEmploymentChangedNo">Employment Changed No</label><br />
    <asp:Literal ID="Literal19" runat="server" />
    <asp:Literal ID="Literal27" runat="server" />
    <input type="radio" id="rbWorkoutEveryday" name="rbWorkout" runat="server" /><label for="rbWorkoutEveryday">Workout Everyday</label><br />
    <asp:Literal ID="Literal28" runat="server" />
    <input type="radio" id="rbWorkout4to6Times" name="rbWorkout" runat="server" /><label for="rbWorkout4to6Times">Workout4to6 Times</label><br />
    <asp:Literal ID="Literal29" runat="server" />
    <input type="radio" id="rbWorkout1to3Times" name="rbWorkout" runat="server" /><label for="rbWorkout1to3Times">Workout1to3 Times</label><br />
    <asp:Literal ID="Literal30" runat="server" />
    <input type="radio" id="rbWrokoutNone" name="rbWorkout" runat="server" /><label for="rbWrokoutNone">Wrokout None</label><br />
    <asp:Literal ID="Literal31" runat="server" />
    <asp:Literal ID="Literal32" runat="server" />
    <input type="radio" id="rbNoneWorkoutBecauseLowerBack" name="rbNoneWorkoutBecause" runat="server" /><label for="rbNoneWorkoutBecauseLowerBack">None Workout Because Lower Back</label><br />
    <asp:Literal ID="Literal33" runat="server" />
    <input type="radio" id="rbNoneWorkoutBecauseOtherIllness" name="rbNoneWorkoutBecause" runat="server" /><label for="rbNoneWorkoutBecauseOtherIllness">None Workout Because Other Illness</label><br />
    <asp:Literal ID="Literal34" runat="server" />
    <input type="radio" id="rbNoneWorkoutBecauseNoTime" name="rbNoneWorkoutBecause" runat="server" /><label for="rbNoneWorkoutBecauseNoTime">None Workout Because No Time</label><br />
    <asp:Literal ID="Literal72" runat="server" />
    <input type="radio" id="rbNoneWorkoutBecauseDontKnowHow" name="rbNoneWorkoutBecause" runat="server" /><label for="rbNoneWorkoutBecauseDontKnowHow">None Workout Because Dont Know How</label><br />
    <asp:Literal ID="Literal73" runat="server" />
    <input type="radio" id="rbNoneWorkoutBecauseNotInterested" name="rbNoneWorkoutBecause" runat="server" /><label for="rbNoneWorkoutBecauseNotInterested">None Workout Because Not Interested</label><br />
    <asp:Literal ID="Literal74" runat="server" />
    <input type="radio" id="rbNoneWorkoutBecauseOther" name="rbNoneWorkoutBecause" runat="server" /><label for="rbNoneWorkoutBecauseOther">None Workout Because Other</label><br />
    <asp:Literal ID="Literal75" runat="server" />
    <asp:Literal ID="Literal20" runat="server" />
    <asp:Literal ID="Literal35" runat="server" />
    <asp:Literal ID="Literal36" runat="server" />
    <asp:Literal ID="lString60" runat="server" />
    <input type="radio" id="rbODIPainIntesityNone" name="rbODIPainIntesity" runat="server" /><label for="rbODIPainIntesityNone">ODIPain Intesity None</label><br />
    <asp:Literal ID="lString131" runat="server" />
    <input type="radio" id="rbODIPainIntesityVeryMild" name="rbODIPainIntesity" runat="server" /><label for="rbODIPainIntesityVeryMild">ODIPain Intesity Very Mild</label><br />
    <asp:Literal ID="lString132" runat="server" />
    <input type="radio" id="rbODIPainIntesityModerate" name="rbODIPainIntesity" runat="server" /><label for="rbODIPainIntesityModerate">ODIPain Intesity Moderate</label><br />
    <asp:Literal ID="lString133" runat="server" />
    <input type="radio" id="rbODIPainIntesityFairlySevere" name="rbODIPainIntesity" runat="server" /><label for="rbODIPainIntesityFairlySevere">ODIPain Intesity Fairly Severe</label><br />
    <asp:Literal ID="lString134" runat="server" />
    <input type="radio" id="rbODIPainIntesityVerySevere" name="rbODIPainIntesity" runat="server" /><label for="rbODIPainIntesityVerySevere">ODIPain Intesity Very Severe</label><br />
    <asp:Literal ID="lString135" runat="server" />
    <input type="radio" id="rbODIPainIntesityWorst" name="rbODIPainIntesity" runat="server" /><label for="rbODIPainIntesityWorst">ODIPain Intesity Worst</label><br />
    <asp:Literal ID="lString136" runat="server" />
    <asp:Literal ID="lString61" runat="server" />
    <input type="radio" id="rbODIPersonalCareNormal" name="rbODIPersonalCare" runat="server" /><label for="rbODIPersonalCareNormal">ODIPersonal Care Normal</label><br />
    <asp:Literal ID="lString137" runat="server" />
    <input type="radio" id="rbODIPersonalCareVeryPainful" name="rbODIPersonalCare" runat="server" /><label for="rbODIPersonalCareVeryPainful">ODIPersonal Care Very Painful</label><br />
    <asp:Literal ID="lString138" runat="server" />
    <input type="radio" id="rbODIPersonalCarePainfulSlowAndCareful" name="rbODIPersonalCare" runat="server" /><label for="rbODIPersonalCarePainfulSlowAndCareful">ODIPersonal Care Painful Slow And Careful</label><br />
    <asp:Literal ID="lString139" runat="server" />
    <input type="radio" id="rbODIPersonalCareNeedLittleHelp" name="rbODIPersonalCare" runat="server" /><label for="rbODIPersonalCareNeedLittleHelp">ODIPersonal Care Need Little Help</label><br />
    <asp:Literal ID="lString140" runat="server" />
    <input type="radio" id="rbODIPersonalCareNeedHelpMostly" name="rbODIPersonalCare" runat="server" /><label for="rbODIPersonalCareNeedHelpMostly">ODIPersonal Care Need Help Mostly</label><br />
    <asp:Literal ID="lString141" runat="server" />
    <input type="radio" id="rbODIPersonalCareAbsent" name="rbODIPersonalCare" runat="server" /><label for="rbODIPersonalCareAbsent">ODIPersonal Care Absent</label><br />
    <asp:Literal ID="lString142" runat="server" />
    <asp:Literal ID="lString62" runat="server" />
    <input type="radio" id="rbODILifingYes" name="rbODILifing" runat="server" /><label for="rbODILifingYes">ODILifing Yes</label><br />
    <asp:Literal ID="lString143" runat="server" />
    <input type="radio" id="rbODILifingYesWithExtraPain" name="rbODILifing" runat="server" /><label for="rbODILifingYesWithExtraPain">ODILifing Yes With Extra Pain</label><br />
    <asp:Literal ID="lString144" runat="server" />
    <input type="radio" id="rbODILifingOnlyConvenientlyPositioned" name="rbODILifing" runat="server" /><label for="rbODILifingOnlyConvenientlyPositioned">ODILifing Only Conveniently Positioned</label><br />
    <asp:Literal ID="lString145" runat="server" />
    <input type="radio" id="rbODILifingOnlyLightConvenientlyPositioned" name="rbODILifing" runat="server" /><label for="rbODILifingOnlyLightConvenientlyPositioned">ODILifing Only Light Conveniently Positioned</label><br />
    <asp:Literal ID="lString146" runat="server" />
    <input type="radio" id="rbODILifingOnlyVeryLight" name="rbODILifing" runat="server" /><label for="rbODILifingOnlyVeryLight">ODILifing Only Very Light</label><br />
    <asp:Literal ID="lString147" runat="server" />
    <input type="radio" id="rbODILifingNo" name="rbODILifing" runat="server" /><label for="rbODILifingNo">ODILifing No</label><br />
    <asp:Literal ID="lString148" runat="server" />
    <asp:Literal ID="lString63" runat="server" />
    <input type="radio" id="rbODIWalkingNoPain" name="rbODIWalking" runat="server" /><label for="rbODIWalkingNoPain">ODIWalking No Pain</label><br />
    <asp:Literal ID="lString149" runat="server" />
    <input type="radio" id="rbODIWalkingOneOrLessMiles" name="rbODIWalking" runat="server" /><label for="rbODIWalkingOneOrLessMiles">ODIWalking One Or Less Miles</label><br />
    <asp:Literal ID="lString150" runat="server" />
    <input type="radio" id="rbODIWalkingHalfOrLessMiles" name="rbODIWalking" runat="server" /><label for="rbODIWalkingHalfOrLessMiles">ODIWalking Half Or Less Miles</label><br />
    <asp:Literal ID="lString151" runat="server" />
    <input type="radio" id="rbODIWalkingQuarterOrLessMiles" name="rbODIWalking" runat="server" /><label for="rbODIWalkingQuarterOrLessMiles">ODIWalking Quarter Or Less Miles</label><br />
    <asp:Literal ID="lString152" runat="server" />
    <input type="radio" id="rbODIWalkingOnlyWithStickOrCrutches" name="rbODIWalking" runat="server" /><label for="rbODIWalkingOnlyWithStickOrCrutches">ODIWalking Only With Stick Or Crutches</label><br />
    <asp:Literal ID="lString153" runat="server" />
    <input type="radio" id="rbODIWalkingNoneOnlyCrawl" name="rbODIWalking" runat="server" /><label for="rbODIWalkingNoneOnlyCrawl">ODIWalking None Only Crawl</label><br />
    <asp:Literal ID="lString154" runat="server" />
    <asp:Literal ID="lString64" runat="server" />
    <input type="radio" id="rbODISittingYes" name="rbODISitting" runat="server" /><label for="rbODISittingYes">ODISitting Yes</label><br />
    <asp:Literal ID="lString155" runat="server" />
    <input type="radio" id="rbODISittingOnlyFaveChair" name="rbODISitting" runat="server" /><label for="rbODISittingOnlyFaveChair">ODISitting Only Fave Chair</label><br />
    <asp:Literal ID="lString156" runat="server" />
    <input type="radio" id="rbODISittingOneHourOrLess" name="rbODISitting" runat="server" /><label for="rbODISittingOneHourOrLess">ODISitting One Hour Or Less</label><br />
    <asp:Literal ID="lString157" runat="server" />
    <input type="radio" id="rbODISittingYesThirtyMinutesOrLess" name="rbODISitting" runat="server" /><label for="rbODISittingYesThirtyMinutesOrLess">ODISitting Yes Thirty Minutes Or Less</label><br />
    <asp:Literal ID="lString158" runat="server" />
    <input type="radio" id="rbODISittingTenMinutesOrLess" name="rbODISitting" runat="server" /><label for="rbODISittingTenMinutesOrLess">ODISitting Ten Minutes Or Less</label><br />
    <asp:Literal ID="lString159" runat="server" />
    <input type="radio" id="rbODISittingNone" name="rbODISitting" runat="server" /><label for="rbODISittingNone">ODISitting None</label><br />
    <asp:Literal ID="lString160" runat="server" />
    <asp:Literal ID="lString65" runat="server" />
    <input type="radio" id="rbODIStandingYes" name="rbODIStanding" runat="server" /><label for="rbODIStandingYes">ODIStanding Yes</label><br />
    <asp:Literal ID="lString161" runat="server" />
    <input type="radio" id="rbODIStandingWithExtraPain" name="rbODIStanding" runat="server" /><label for="rbODIStandingWithExtraPain">ODIStanding With Extra Pain</label><br />
    <asp:Literal ID="lString162" runat="server" />
    <input type="radio" id="rbODIStandingOneHourOrLess" name="rbODIStanding" runat="server" /><label for="rbODIStandingOneHourOrLess">ODIStanding One Hour Or Less</label><br />
    <asp:Literal ID="lString163" runat="server" />
    <input type="radio" id="rbODIStandingThirtyMinutesOrLess" name="rbODIStanding" runat="server" /><label for="rbODIStandingThirtyMinutesOrLess">ODIStanding Thirty Minutes Or Less</label><br />
    <asp:Literal ID="lString164" runat="server" />
    <input type="radio" id="rbODIStandingTenMinutesOrLess" name="rbODIStanding" runat="server" /><label for="rbODIStandingTenMinutesOrLess">ODIStanding Ten Minutes Or Less</label><br />
    <asp:Literal ID="lString165" runat="server" />
    <input type="radio" id="rbODIStandingNone" name="rbODIStanding" runat="server" /><label for="rbODIStandingNone">ODIStanding None</label><br />
    <asp:Literal ID="lString166" runat="server" />
    <asp:Literal ID="lString66" runat="server" />
    <input type="radio" id="rbODISleepNeverDisturbed" name="rbODISleep" runat="server" /><label for="rbODISleepNeverDisturbed">ODISleep Never Disturbed</label><br />
    <asp:Literal ID="lString167" runat="server" />
    <input type="radio" id="rbODISleepOccasionallyDistrubed" name="rbODISleep" runat="server" /><label for="rbODISleepOccasionallyDistrubed">ODISleep Occasionally Distrubed</label><br />
    <asp:Literal ID="lString168" runat="server" />
    <input type="radio" id="rbODISleepLessThanSixHours" name="rbODISleep" runat="server" /><label for="rbODISleepLessThanSixHours">ODISleep Less Than Six Hours</label><br />
    <asp:Literal ID="lString169" runat="server" />
    <input type="radio" id="rbODISleepLessThanFourHours" name="rbODISleep" runat="server" /><label for="rbODISleepLessThanFourHours">ODISleep Less Than Four Hours</label><br />
    <asp:Literal ID="lString170" runat="server" />
    <input type="radio" id="rbODISleepLessThanTwoHours" name="rbODISleep" runat="server" /><label for="rbODISleepLessThanTwoHours">ODISleep Less Than Two Hours</label><br />
    <asp:Literal ID="lString171" runat="server" />
    <input type="radio" id="rbODISleepNone" name="rbODISleep" runat="server" /><label for="rbODISleepNone">ODISleep None</label><br />
    <asp:Literal ID="lString172" runat="server" />
    <asp:Literal ID="lString67" runat="server" />
    <input type="radio" id="rbSexLifeNormal" name="rbSexLifeNormal" runat="server" /><label for="rbSexLifeNormal">Sex Life Normal</label><br />
    <asp:Literal ID="lString173" runat="server" />
    <input type="radio" id="rbSexLifeNormalWithExtraPain" name="rbSexLifeNormal" runat="server" /><label for="rbSexLifeNormalWithExtraPain">Sex Life Normal With Extra Pain</label><br />
    <asp:Literal ID="lString174" runat="server" />
    <input type="radio" id="rbSexLifeNormalButVeryPainful" name="rbSexLifeNormal" runat="server" /><label for="rbSexLifeNormalButVeryPainful">Sex Life Normal But Very Painful</label><br />
    <asp:Literal ID="lString175" runat="server" />
    <input type="radio" id="rbSexLifeSeverelyRestrictedByPain" name="rbSexLife" runat="server" /><label for="rbSexLifeSeverelyRestrictedByPain">Sex Life Severely Restricted By Pain</label><br />
    <asp:Literal ID="lString176" runat="server" />
    <input type="radio" id="rbSexLifeNearlyAbsent" name="rbSexLife" runat="server" /><label for="rbSexLifeNearlyAbsent">Sex Life Nearly Absent</label><br />
    <asp:Literal ID="lString177" runat="server" />
    <input type="radio" id="rbSexLifeNone" name="rbSexLife" runat="server" /><label for="rbSexLifeNone">Sex Life None</label><br />
    <asp:Literal ID="lString178" runat="server" />
    <asp:Literal ID="lString68" runat="server" />
    <input type="radio" id="rbODISocialNormal" name="rbODISocial" runat="server" /><label for="rbODISocialNormal">ODISocial Normal</label><br />
    <asp:Literal ID="lString179" runat="server" />
    <input type="radio" id="rbODISocialButIncreasesPain" name="rbODISocial" runat="server" /><label for="rbODISocialButIncreasesPain">ODISocial But Increases Pain</label><br />
    <asp:Literal ID="lString180" runat="server" />
    <input type="radio" id="rbODISocialNoSignificantEffect" name="rbODISocial" runat="server" /><label for="rbODISocialNoSignificantEffect">ODISocial No Significant Effect</label><br />
    <asp:Literal ID="lString181" runat="server" />
    <input type="radio" id="rbODISocialRestricted" name="rbODISocial" runat="server" /><label for="rbODISocialRestricted">ODISocial Restricted</label><br />
    <asp:Literal ID="lString182" runat="server" />
    <input type="radio" id="rbODISocialRestrictedToHome" name="rbODISocial" runat="server" /><label for="rbODISocialRestrictedToHome">ODISocial Restricted To Home</label><br />
    <asp:Literal ID="lString183" runat="server" />
    <input type="radio" id="rbODISocialNone" name="rbODISocial" runat="server" /><label for="rbODISocialNone">ODISocial None</label><br />
    <asp:Literal ID="lString184" runat="server" />
    <asp:Literal ID="lString69" runat="server" />
    <input type="radio" id="rbODITravelAnywhere" name="rbODITravelAnywhere" runat="server" /><label for="rbODITravelAnywhere">ODITravel Anywhere</label><br />
    <asp:Literal ID="lString185" runat="server" />
    <input type="radio" id="rbODITravelAnywhereWithExtraPain" name="rbODITravelAnywhere" runat="server" /><label for="rbODITravelAnywhereWithExtraPain">ODITravel Anywhere With Extra Pain</label><br />
    <asp:Literal ID="lString186" runat="server" />
    <input type="radio" id="rbODITravelOverTwoHoursManagable" name="rbODITravel" runat="server" /><label for="rbODITravelOverTwoHoursManagable">ODITravel Over Two Hours Managable</label><br />
    <asp:Literal ID="lString187" runat="server" />
    <input type="radio" id="rbODITravelLessThanOneHour" name="rbODITravel" runat="server" /><label for="rbODITravelLessThanOneHour">ODITravel Less Than One Hour</label><br />
    <asp:Literal ID="lString188" runat="server" />
    <input type="radio" id="rbODITravelLessThanThirtyMinutes" name="rbODITravel" runat="server" /><label for="rbODITravelLessThanThirtyMinutes">ODITravel Less Than Thirty Minutes</label><br />
    <asp:Literal ID="lString189" runat="server" />
    <input type="radio" id="rbODITravelNone" name="rbODITravel" runat="server" /><label for="rbODITravelNone">ODITravel None</label><br />
    <asp:Literal ID="lString190" runat="server" />
    <asp:Literal ID="Literal37" runat="server" />
    <asp:Literal ID="lString70" runat="server" />
    <input type="radio" id="rbBackPainSpreadToLegsAgree" name="rbBackPainSpreadToLegs" runat="server" /><label for="rbBackPainSpreadToLegsAgree">Back Pain Spread To Legs Agree</label><br />
    <asp:Literal ID="lString191_1" runat="server" />
    <input type="radio" id="rbBackPainSpreadToLegsDisagree" name="rbBackPainSpreadToLegs" runat="server" /><label for="rbBackPainSpreadToLegsDisagree">Back Pain Spread To Legs Disagree</label><br />
    <asp:Literal ID="lString192_1" runat="server" />
    <asp:Literal ID="lString71" runat="server" />
    <input type="radio" id="rbPainInShoulderOrNeckAgree" name="rbPainInShoulderOrNeck" runat="server" /><label for="rbPainInShoulderOrNeckAgree">Pain In Shoulder Or Neck Agree</label><br />
    <asp:Literal ID="lString191_8" runat="server" />
    <input type="radio" id="rbPainInShoulderOrNeckDisagree" name="rbPainInShoulderOrNeck" runat="server" /><label for="rbPainInShoulderOrNeckDisagree">Pain In Shoulder Or Neck Disagree</label><br />
    <asp:Literal ID="lString192_3" runat="server" />
    <asp:Literal ID="lString72" runat="server" />
    <input type="radio" id="rbOnlyWalkedShortDistAgree" name="rbOnlyWalkedShortDist" runat="server" /><label for="rbOnlyWalkedShortDistAgree">Only Walked Short Dist Agree</label><br />
    <asp:Literal ID="lString191_4" runat="server" />
    <input type="radio" id="rbOnlyWalkedShortDistDisagree" name="rbOnlyWalkedShortDist" runat="server" /><label for="rbOnlyWalkedShortDistDisagree">Only Walked Short Dist Disagree</label><br />
    <asp:Literal ID="lString192_5" runat="server" />
    <asp:Literal ID="lString73" runat="server" />
    <input type="radio" id="rbDressedSlowlyAgree" name="rbDressedSlowly" runat="server" /><label for="rbDressedSlowlyAgree">Dressed Slowly Agree</label><br />
    <asp:Literal ID="lString191_6" runat="server" />
    <input type="radio" id="rbDressedSlowlyDisagree" name="rbDressedSlowly" runat="server" /><label for="rbDressedSlowlyDisagree">Dressed Slowly Disagree</label><br />
    <asp:Literal ID="lString192_7" runat="server" />
    <asp:Literal ID="lString74" runat="server" />
    <input type="radio" id="rbNotSafeToBePhysicallyActiveAgree" name="rbNotSafeToBePhysicallyActive" runat="server" /><label for="rbNotSafeToBePhysicallyActiveAgree">Not Safe To Be Physically Active Agree</label><br />
    <asp:Literal ID="lString191_2" runat="server" />
    <input type="radio" id="rbNotSafeToBePhysicallyActiveDisagree" name="rbNotSafeToBePhysicallyActive" runat="server" /><label for="rbNotSafeToBePhysicallyActiveDisagree">Not Safe To Be Physically Active Disagree</label><br />
    <asp:Literal ID="lString192_8" runat="server" />
    <asp:Literal ID="lString75" runat="server" />
    <input type="radio" id="rbWorriedThoughtsAgree" name="rbWorriedThoughts" runat="server" /><label for="rbWorriedThoughtsAgree">Worried Thoughts Agree</label><br />
    <asp:Literal ID="lString191_3" runat="server" />
    <input type="radio" id="rbWorriedThoughtsDisagree" name="rbWorriedThoughts" runat="server" /><label for="rbWorriedThoughtsDisagree">Worried Thoughts Disagree</label><br />
    <asp:Literal ID="lString192_9" runat="server" />
    <asp:Literal ID="lString76" runat="server" />
    <input type="radio" id="rbNeverGetBetterAgree" name="rbNeverGetBetter" runat="server" /><label for="rbNeverGetBetterAgree">Never Get Better Agree</label><br />
    <asp:Literal ID="lString191_7" runat="server" />
    <input type="radio" id="rbNeverGetBetterDisagree" name="rbNeverGetBetter" runat="server" /><label for="rbNeverGetBetterDisagree">Never Get Better Disagree</label><br />
    <asp:Literal ID="lString192_10" runat="server" />
    <asp:Literal ID="lString77" runat="server" />
    <input type="radio" id="rbStoppedEnjoyingAgree" name="rbStoppedEnjoying" runat="server" /><label for="rbStoppedEnjoyingAgree">Stopped Enjoying Agree</label><br />
    <asp:Literal ID="lString191_5" runat="server" />
    <input type="radio" id="rbStoppedEnjoyingDisagree" name="rbStoppedEnjoying" runat="server" /><label for="rbStoppedEnjoyingDisagree">Stopped Enjoying Disagree</label><br />
    <asp:Literal ID="lString192_11" runat="server" />
    <asp:Literal ID="lString78" runat="server" />
    <input type="radio" id="rbBothersomeNotAtAll" name="rbBothersome" runat="server" /><label for="rbBothersomeNotAtAll">Bothersome Not At All</label><br />
    <asp:Literal ID="lString193" runat="server" />
    <input type="radio" id="rbBothersomeSlightly" name="rbBothersome" runat="server" /><label for="rbBothersomeSlightly">Bothersome Slightly</label><br />
    <asp:Literal ID="lString194" runat="server" />
    <input type="radio" id="rbBothersomeModerately" name="rbBothersome" runat="server" /><label for="rbBothersomeModerately">Bothersome Moderately</label><br />
    <asp:Literal ID="lString195" runat="server" />
    <input type="radio" id="rbBothersomeVeryMuch" name="rbBothersome" runat="server" /><label for="rbBothersomeVeryMuch">Bothersome Very Much</label><br />
    <asp:Literal ID="lString196" runat="server" />
    <input type="radio" id="rbBothersomeExtremely" name="rbBothersome" runat="server" /><label for="rbBothersomeExtremely">Bothersome Extremely</label><br />
    <asp:Literal ID="lString197" runat="server" />
    <asp:Literal ID="Literal106" runat="server" />
    <asp:Literal ID="Literal107" runat="server" />
    <asp:Literal ID="Literal101" runat="server" />
    <asp:Literal ID="Literal102" runat="server" />
    <asp:Literal ID="Literal103" runat="server" />
    <asp:Literal ID="Literal104" runat="server" />
    <asp:Literal ID="Literal105" runat="server" />
    <asp:Literal ID="Literal108" runat="server" />
    <asp:Literal ID="Literal96" runat="server" />
    <asp:Literal ID="Literal97" runat="server" />
    <asp:Literal ID="Literal98" runat="server" />
    <asp:Literal ID="Literal99" runat="server" />
    <asp:Literal ID="Literal100" runat="server" />
    <asp:Literal ID="Literal109" runat="server" />
    <asp:Literal ID="Literal91" runat="server" />
    <asp:Literal ID="Literal92" runat="server" />
    <asp:Literal ID="Literal93" runat="server" />
    <asp:Literal ID="Literal94" runat="server" />
    <asp:Literal ID="Literal95" runat="server" />
    <asp:Literal ID="Literal110" runat="server" />
    <asp:Literal ID="Literal86" runat="server" />
    <asp:Literal ID="Literal87" runat="server" />
    <asp:Literal ID="Literal88" runat="server" />
    <asp:Literal ID="Literal89" runat="server" />
    <asp:Literal ID="Literal90" runat="server" />
    <asp:Literal ID="Literal111" runat="server" />
    <asp:Literal ID="Literal81" runat="server" />
    <asp:Literal ID="Literal82" runat="server" />
    <asp:Literal ID="Literal83" runat="server" />
    <asp:Literal ID="Literal84" runat="server" />
    <asp:Literal ID="Literal85" runat="server" />
    <asp:Literal ID="Literal112" runat="server" />
    <asp:Literal ID="Literal79" runat="server" />
    <asp:Literal ID="Literal76" runat="server" />
    <asp:Literal ID="Literal78" runat="server" />
    <asp:Literal ID="Literal77" runat="server" />
    <asp:Literal ID="Literal80" runat="server" />
    <asp:Literal ID="Literal113" runat="server" />
    <asp:Literal ID="Literal115" runat="server" />
    <asp:Literal ID="Literal114" runat="server" />
    <asp:Label runat="server" AssociatedControlID="lstParentCategory" Text="Parent Category" /> <asp:DropDownList ID="lstParentCategory" runat="server" /><br />
    <asp:Label runat="server" AssociatedControlID="txtNewCategory" Text="New Category" /> <asp:TextBox ID="txtNewCategory" runat="server" /><br />
    <asp:Label runat="server" AssociatedControlID="lstCategory" Text="Category" /> <asp:ListBox ID="lstCategory" runat="server" SelectionMode="Multiple" /><br />
    <asp:Label runat="server" AssociatedControlID="lstCategoryRemoved" Text="Category Removed" /> <asp:ListBox ID="lstCategoryRemoved" runat="server" SelectionMode="Multiple" /><br />
    <h2>Answers</h2>
    <div id="soAnswers">
      <p><input type="checkbox" id="f_ODIPainIntesityNone" data-f="ODIPainIntesityNone" data-t="b" /> <label for="f_ODIPainIntesityNone">ODIPain Intesity None</label></p>
      <p><input type="checkbox" id="f_ODIPainIntesityVeryMild" data-f="ODIPainIntesityVeryMild" data-t="b" /> <label for="f_ODIPainIntesityVeryMild">ODIPain Intesity Very Mild</label></p>
      <p><input type="checkbox" id="f_ODIPainIntesityModerate" data-f="ODIPainIntesityModerate" data-t="b" /> <label for="f_ODIPainIntesityModerate">ODIPain Intesity Moderate</label></p>
      <p><input type="checkbox" id="f_ODIPainIntesityFairlySevere" data-f="ODIPainIntesityFairlySevere" data-t="b" /> <label for="f_ODIPainIntesityFairlySevere">ODIPain Intesity Fairly Severe</label></p>
      <p><input type="checkbox" id="f_ODIPainIntesityVerySevere" data-f="ODIPainIntesityVerySevere" data-t="b" /> <label for="f_ODIPainIntesityVerySevere">ODIPain Intesity Very Severe</label></p>
      <p><input type="checkbox" id="f_ODIPainIntesityWorst" data-f="ODIPainIntesityWorst" data-t="b" /> <label for="f_ODIPainIntesityWorst">ODIPain Intesity Worst</label></p>
      <p><input type="checkbox" id="f_ODIPersonalCareNormal" data-f="ODIPersonalCareNormal" data-t="b" /> <label for="f_ODIPersonalCareNormal">ODIPersonal Care Normal</label></p>
      <p><input type="checkbox" id="f_ODIPersonalCareVeryPainful" data-f="ODIPersonalCareVeryPainful" data-t="b" /> <label for="f_ODIPersonalCareVeryPainful">ODIPersonal Care Very Painful</label></p>
      <p><input type="checkbox" id="f_ODIPersonalCarePainfulSlowAndCareful" data-f="ODIPersonalCarePainfulSlowAndCareful" data-t="b" /> <label for="f_ODIPersonalCarePainfulSlowAndCareful">ODIPersonal Care Painful Slow And Careful</label></p>
      <p><input type="checkbox" id="f_ODIPersonalCareNeedLittleHelp" data-f="ODIPersonalCareNeedLittleHelp" data-t="b" /> <label for="f_ODIPersonalCareNeedLittleHelp">ODIPersonal Care Need Little Help</label></p>
      <p><input type="checkbox" id="f_ODIPersonalCareNeedHelpMostly" data-f="ODIPersonalCareNeedHelpMostly" data-t="b" /> <label for="f_ODIPersonalCareNeedHelpMostly">ODIPersonal Care Need Help Mostly</label></p>
      <p><input type="checkbox" id="f_ODIPersonalCareAbsent" data-f="ODIPersonalCareAbsent" data-t="b" /> <label for="f_ODIPersonalCareAbsent">ODIPersonal Care Absent</label></p>
      <p><input type="checkbox" id="f_ODILifingYes" data-f="ODILifingYes" data-t="b" /> <label for="f_ODILifingYes">ODILifing Yes</label></p>
      <p><input type="checkbox" id="f_ODILifingYesWithExtraPain" data-f="ODILifingYesWithExtraPain" data-t="b" /> <label for="f_ODILifingYesWithExtraPain">ODILifing Yes With Extra Pain</label></p>
      <p><input type="checkbox" id="f_ODILifingOnlyConvenientlyPositioned" data-f="ODILifingOnlyConvenientlyPositioned" data-t="b" /> <label for="f_ODILifingOnlyConvenientlyPositioned">ODILifing Only Conveniently Positioned</label></p>
      <p><input type="checkbox" id="f_ODILifingOnlyLightConvenientlyPositioned" data-f="ODILifingOnlyLightConvenientlyPositioned" data-t="b" /> <label for="f_ODILifingOnlyLightConvenientlyPositioned">ODILifing Only Light Conveniently Positioned</label></p>
      <p><input type="checkbox" id="f_ODILifingOnlyVeryLight" data-f="ODILifingOnlyVeryLight" data-t="b" /> <label for="f_ODILifingOnlyVeryLight">ODILifing Only Very Light</label></p>
      <p><input type="checkbox" id="f_ODILifingNo" data-f="ODILifingNo" data-t="b" /> <label for="f_ODILifingNo">ODILifing No</label></p>
      <p><input type="checkbox" id="f_ODIWalkingNoPain" data-f="ODIWalkingNoPain" data-t="b" /> <label for="f_ODIWalkingNoPain">ODIWalking No Pain</label></p>
      <p><input type="checkbox" id="f_ODIWalkingOneOrLessMiles" data-f="ODIWalkingOneOrLessMiles" data-t="b" /> <label for="f_ODIWalkingOneOrLessMiles">ODIWalking One Or Less Miles</label></p>
      <p><input type="checkbox" id="f_ODIWalkingHalfOrLessMiles" data-f="ODIWalkingHalfOrLessMiles" data-t="b" /> <label for="f_ODIWalkingHalfOrLessMiles">ODIWalking Half Or Less Miles</label></p>
      <p><input type="checkbox" id="f_ODIWalkingQuarterOrLessMiles" data-f="ODIWalkingQuarterOrLessMiles" data-t="b" /> <label for="f_ODIWalkingQuarterOrLessMiles">ODIWalking Quarter Or Less Miles</label></p>
      <p><input type="checkbox" id="f_ODIWalkingOnlyWithStickOrCrutches" data-f="ODIWalkingOnlyWithStickOrCrutches" data-t="b" /> <label for="f_ODIWalkingOnlyWithStickOrCrutches">ODIWalking Only With Stick Or Crutches</label></p>
      <p><input type="checkbox" id="f_ODIWalkingNoneOnlyCrawl" data-f="ODIWalkingNoneOnlyCrawl" data-t="b" /> <label for="f_ODIWalkingNoneOnlyCrawl">ODIWalking None Only Crawl</label></p>
      <p><input type="checkbox" id="f_ODISittingYes" data-f="ODISittingYes" data-t="b" /> <label for="f_ODISittingYes">ODISitting Yes</label></p>
      <p><input type="checkbox" id="f_ODISittingOnlyFaveChair" data-f="ODISittingOnlyFaveChair" data-t="b" /> <label for="f_ODISittingOnlyFaveChair">ODISitting Only Fave Chair</label></p>
      <p><input type="checkbox" id="f_ODISittingOneHourOrLess" data-f="ODISittingOneHourOrLess" data-t="b" /> <label for="f_ODISittingOneHourOrLess">ODISitting One Hour Or Less</label></p>
      <p><input type="checkbox" id="f_ODISittingYesThirtyMinutesOrLess" data-f="ODISittingYesThirtyMinutesOrLess" data-t="b" /> <label for="f_ODISittingYesThirtyMinutesOrLess">ODISitting Yes Thirty Minutes Or Less</label></p>
      <p><input type="checkbox" id="f_ODISittingTenMinutesOrLess" data-f="ODISittingTenMinutesOrLess" data-t="b" /> <label for="f_ODISittingTenMinutesOrLess">ODISitting Ten Minutes Or Less</label></p>
      <p><input type="checkbox" id="f_ODISittingNone" data-f="ODISittingNone" data-t="b" /> <label for="f_ODISittingNone">ODISitting None</label></p>
      <p><input type="checkbox" id="f_ODIStandingYes" data-f="ODIStandingYes" data-t="b" /> <label for="f_ODIStandingYes">ODIStanding Yes</label></p>
      <p><input type="checkbox" id="f_ODIStandingWithExtraPain" data-f="ODIStandingWithExtraPain" data-t="b" /> <label for="f_ODIStandingWithExtraPain">ODIStanding With Extra Pain</label></p>
      <p><input type="checkbox" id="f_ODIStandingOneHourOrLess" data-f="ODIStandingOneHourOrLess" data-t="b" /> <label for="f_ODIStandingOneHourOrLess">ODIStanding One Hour Or Less</label></p>
      <p><input type="checkbox" id="f_ODIStandingThirtyMinutesOrLess" data-f="ODIStandingThirtyMinutesOrLess" data-t="b" /> <label for="f_ODIStandingThirtyMinutesOrLess">ODIStanding Thirty Minutes Or Less</label></p>
      <p><input type="checkbox" id="f_ODIStandingTenMinutesOrLess" data-f="ODIStandingTenMinutesOrLess" data-t="b" /> <label for="f_ODIStandingTenMinutesOrLess">ODIStanding Ten Minutes Or Less</label></p>
      <p><input type="checkbox" id="f_ODIStandingNone" data-f="ODIStandingNone" data-t="b" /> <label for="f_ODIStandingNone">ODIStanding None</label></p>
      <p><input type="checkbox" id="f_ODISleepNeverDisturbed" data-f="ODISleepNeverDisturbed" data-t="b" /> <label for="f_ODISleepNeverDisturbed">ODISleep Never Disturbed</label></p>
      <p><input type="checkbox" id="f_ODISleepOccasionallyDistrubed" data-f="ODISleepOccasionallyDistrubed" data-t="b" /> <label for="f_ODISleepOccasionallyDistrubed">ODISleep Occasionally Distrubed</label></p>
      <p><input type="checkbox" id="f_ODISleepLessThanSixHours" data-f="ODISleepLessThanSixHours" data-t="b" /> <label for="f_ODISleepLessThanSixHours">ODISleep Less Than Six Hours</label></p>
      <p><input type="checkbox" id="f_ODISleepLessThanFourHours" data-f="ODISleepLessThanFourHours" data-t="b" /> <label for="f_ODISleepLessThanFourHours">ODISleep Less Than Four Hours</label></p>
      <p><input type="checkbox" id="f_ODISleepLessThanTwoHours" data-f="ODISleepLessThanTwoHours" data-t="b" /> <label for="f_ODISleepLessThanTwoHours">ODISleep Less Than Two Hours</label></p>
      <p><input type="checkbox" id="f_ODISleepNone" data-f="ODISleepNone" data-t="b" /> <label for="f_ODISleepNone">ODISleep None</label></p>
      <p><input type="checkbox" id="f_SexLifeNormal" data-f="SexLifeNormal" data-t="b" /> <label for="f_SexLifeNormal">Sex Life Normal</label></p>
      <p><input type="checkbox" id="f_SexLifeNormalWithExtraPain" data-f="SexLifeNormalWithExtraPain" data-t="b" /> <label for="f_SexLifeNormalWithExtraPain">Sex Life Normal With Extra Pain</label></p>
      <p><input type="checkbox" id="f_SexLifeNormalButVeryPainful" data-f="SexLifeNormalButVeryPainful" data-t="b" /> <label for="f_SexLifeNormalButVeryPainful">Sex Life Normal But Very Painful</label></p>
      <p><input type="checkbox" id="f_SexLifeSeverelyRestrictedByPain" data-f="SexLifeSeverelyRestrictedByPain" data-t="b" /> <label for="f_SexLifeSeverelyRestrictedByPain">Sex Life Severely Restricted By Pain</label></p>
      <p><input type="checkbox" id="f_SexLifeNearlyAbsent" data-f="SexLifeNearlyAbsent" data-t="b" /> <label for="f_SexLifeNearlyAbsent">Sex Life Nearly Absent</label></p>
      <p><input type="checkbox" id="f_SexLifeNone" data-f="SexLifeNone" data-t="b" /> <label for="f_SexLifeNone">Sex Life None</label></p>
      <p><input type="checkbox" id="f_ODISocialNormal" data-f="ODISocialNormal" data-t="b" /> <label for="f_ODISocialNormal">ODISocial Normal</label></p>
      <p><input type="checkbox" id="f_ODISocialButIncreasesPain" data-f="ODISocialButIncreasesPain" data-t="b" /> <label for="f_ODISocialButIncreasesPain">ODISocial But Increases Pain</label></p>
      <p><input type="checkbox" id="f_ODISocialNoSignificantEffect" data-f="ODISocialNoSignificantEffect" data-t="b" /> <label for="f_ODISocialNoSignificantEffect">ODISocial No Significant Effect</label></p>
      <p><input type="checkbox" id="f_ODISocialRestricted" data-f="ODISocialRestricted" data-t="b" /> <label for="f_ODISocialRestricted">ODISocial Restricted</label></p>
      <p><input type="checkbox" id="f_ODISocialRestrictedToHome" data-f="ODISocialRestrictedToHome" data-t="b" /> <label for="f_ODISocialRestrictedToHome">ODISocial Restricted To Home</label></p>
      <p><input type="checkbox" id="f_ODISocialNone" data-f="ODISocialNone" data-t="b" /> <label for="f_ODISocialNone">ODISocial None</label></p>
      <p><input type="checkbox" id="f_ODITravelAnywhere" data-f="ODITravelAnywhere" data-t="b" /> <label for="f_ODITravelAnywhere">ODITravel Anywhere</label></p>
      <p><input type="checkbox" id="f_ODITravelAnywhereWithExtraPain" data-f="ODITravelAnywhereWithExtraPain" data-t="b" /> <label for="f_ODITravelAnywhereWithExtraPain">ODITravel Anywhere With Extra Pain</label></p>
      <p><input type="checkbox" id="f_ODITravelOverTwoHoursManagable" data-f="ODITravelOverTwoHoursManagable" data-t="b" /> <label for="f_ODITravelOverTwoHoursManagable">ODITravel Over Two Hours Managable</label></p>
      <p><input type="checkbox" id="f_ODITravelLessThanOneHour" data-f="ODITravelLessThanOneHour" data-t="b" /> <label for="f_ODITravelLessThanOneHour">ODITravel Less Than One Hour</label></p>
      <p><input type="checkbox" id="f_ODITravelLessThanThirtyMinutes" data-f="ODITravelLessThanThirtyMinutes" data-t="b" /> <label for="f_ODITravelLessThanThirtyMinutes">ODITravel Less Than Thirty Minutes</label></p>
      <p><input type="checkbox" id="f_ODITravelNone" data-f="ODITravelNone" data-t="b" /> <label for="f_ODITravelNone">ODITravel None</label></p>
      <p><input type="checkbox" id="f_BackPainSpreadToLegsAgree" data-f="BackPainSpreadToLegsAgree" data-t="b" /> <label for="f_BackPainSpreadToLegsAgree">Back Pain Spread To Legs Agree</label></p>
      <p><input type="checkbox" id="f_BackPainSpreadToLegsDisagree" data-f="BackPainSpreadToLegsDisagree" data-t="b" /> <label for="f_BackPainSpreadToLegsDisagree">Back Pain Spread To Legs Disagree</label></p>
      <p><input type="checkbox" id="f_PainInShoulderOrNeckAgree" data-f="PainInShoulderOrNeckAgree" data-t="b" /> <label for="f_PainInShoulderOrNeckAgree">Pain In Shoulder Or Neck Agree</label></p>
      <p><input type="checkbox" id="f_PainInShoulderOrNeckDisagree" data-f="PainInShoulderOrNeckDisagree" data-t="b" /> <label for="f_PainInShoulderOrNeckDisagree">Pain In Shoulder Or Neck Disagree</label></p>
      <p><input type="checkbox" id="f_OnlyWalkedShortDistAgree" data-f="OnlyWalkedShortDistAgree" data-t="b" /> <label for="f_OnlyWalkedShortDistAgree">Only Walked Short Dist Agree</label></p>
      <p><input type="checkbox" id="f_OnlyWalkedShortDistDisagree" data-f="OnlyWalkedShortDistDisagree" data-t="b" /> <label for="f_OnlyWalkedShortDistDisagree">Only Walked Short Dist Disagree</label></p>
      <p><input type="checkbox" id="f_DressedSlowlyAgree" data-f="DressedSlowlyAgree" data-t="b" /> <label for="f_DressedSlowlyAgree">Dressed Slowly Agree</label></p>
      <p><input type="checkbox" id="f_DressedSlowlyDisagree" data-f="DressedSlowlyDisagree" data-t="b" /> <label for="f_DressedSlowlyDisagree">Dressed Slowly Disagree</label></p>
      <p><input type="checkbox" id="f_NotSafeToBePhysicallyActiveAgree" data-f="NotSafeToBePhysicallyActiveAgree" data-t="b" /> <label for="f_NotSafeToBePhysicallyActiveAgree">Not Safe To Be Physically Active Agree</label></p>
      <p><input type="checkbox" id="f_NotSafeToBePhysicallyActiveDisagree" data-f="NotSafeToBePhysicallyActiveDisagree" data-t="b" /> <label for="f_NotSafeToBePhysicallyActiveDisagree">Not Safe To Be Physically Active Disagree</label></p>
      <p><input type="checkbox" id="f_WorriedThoughtsAgree" data-f="WorriedThoughtsAgree" data-t="b" /> <label for="f_WorriedThoughtsAgree">Worried Thoughts Agree</label></p>
      <p><input type="checkbox" id="f_WorriedThoughtsDisagree" data-f="WorriedThoughtsDisagree" data-t="b" /> <label for="f_WorriedThoughtsDisagree">Worried Thoughts Disagree</label></p>
      <p><input type="checkbox" id="f_NeverGetBetterAgree" data-f="NeverGetBetterAgree" data-t="b" /> <label for="f_NeverGetBetterAgree">Never Get Better Agree</label></p>
      <p><input type="checkbox" id="f_NeverGetBetterDisagree" data-f="NeverGetBetterDisagree" data-t="b" /> <label for="f_NeverGetBetterDisagree">Never Get Better Disagree</label></p>
      <p><input type="checkbox" id="f_StoppedEnjoyingAgree" data-f="StoppedEnjoyingAgree" data-t="b" /> <label for="f_StoppedEnjoyingAgree">Stopped Enjoying Agree</label></p>
      <p><input type="checkbox" id="f_StoppedEnjoyingDisagree" data-f="StoppedEnjoyingDisagree" data-t="b" /> <label for="f_StoppedEnjoyingDisagree">Stopped Enjoying Disagree</label></p>
      <p><input type="checkbox" id="f_BothersomeNotAtAll" data-f="BothersomeNotAtAll" data-t="b" /> <label for="f_BothersomeNotAtAll">Bothersome Not At All</label></p>
      <p><input type="checkbox" id="f_BothersomeSlightly" data-f="BothersomeSlightly" data-t="b" /> <label for="f_BothersomeSlightly">Bothersome Slightly</label></p>
      <p><input type="checkbox" id="f_BothersomeModerately" data-f="BothersomeModerately" data-t="b" /> <label for="f_BothersomeModerately">Bothersome Moderately</label></p>
      <p><input type="checkbox" id="f_BothersomeVeryMuch" data-f="BothersomeVeryMuch" data-t="b" /> <label for="f_BothersomeVeryMuch">Bothersome Very Much</label></p>
      <p><input type="checkbox" id="f_BothersomeExtremely" data-f="BothersomeExtremely" data-t="b" /> <label for="f_BothersomeExtremely">Bothersome Extremely</label></p>
      <p><input type="checkbox" id="f_HealthChangesYes" data-f="HealthChangesYes" data-t="b" /> <label for="f_HealthChangesYes">Health Changes Yes</label></p>
      <p><input type="checkbox" id="f_HealthChangesNo" data-f="HealthChangesNo" data-t="b" /> <label for="f_HealthChangesNo">Health Changes No</label></p>
      <p><label for="f_HealthChangesDescribe">Health Changes Describe</label> <input type="text" id="f_HealthChangesDescribe" data-f="HealthChangesDescribe" /></p>
      <p><input type="checkbox" id="f_MedChangesYes" data-f="MedChangesYes" data-t="b" /> <label for="f_MedChangesYes">Med Changes Yes</label></p>
      <p><input type="checkbox" id="f_MedChangesNo" data-f="MedChangesNo" data-t="b" /> <label for="f_MedChangesNo">Med Changes No</label></p>
      <p><label for="f_MedChangesDescribe">Med Changes Describe</label> <input type="text" id="f_MedChangesDescribe" data-f="MedChangesDescribe" /></p>
      <p><input type="checkbox" id="f_PainTreatmentsYes" data-f="PainTreatmentsYes" data-t="b" /> <label for="f_PainTreatmentsYes">Pain Treatments Yes</label></p>
      <p><input type="checkbox" id="f_PainTreatmentsNo" data-f="PainTreatmentsNo" data-t="b" /> <label for="f_PainTreatmentsNo">Pain Treatments No</label></p>
      <p><label for="f_PainTreatmentsDescribe">Pain Treatments Describe</label> <input type="text" id="f_PainTreatmentsDescribe" data-f="PainTreatmentsDescribe" /></p>
      <p><input type="checkbox" id="f_EmploymentChangedYes" data-f="EmploymentChangedYes" data-t="b" /> <label for="f_EmploymentChangedYes">Employment Changed Yes</label></p>
      <p><input type="checkbox" id="f_EmploymentChangedNo" data-f="EmploymentChangedNo" data-t="b" /> <label for="f_EmploymentChangedNo">Employment Changed No</label></p>
      <p><label for="f_EmploymentChangedDescribe">Employment Changed Describe</label> <input type="text" id="f_EmploymentChangedDescribe" data-f="EmploymentChangedDescribe" /></p>
      <p><input type="checkbox" id="f_WorkoutEveryday" data-f="WorkoutEveryday" data-t="b" /> <label for="f_WorkoutEveryday">Workout Everyday</label></p>
      <p><input type="checkbox" id="f_Workout4to6Times" data-f="Workout4to6Times" data-t="b" /> <label for="f_Workout4to6Times">Workout4to6 Times</label></p>
      <p><input type="checkbox" id="f_Workout1to3Times" data-f="Workout1to3Times" data-t="b" /> <label for="f_Workout1to3Times">Workout1to3 Times</label></p>
      <p><input type="checkbox" id="f_NoneWorkoutBecauseLowerBack" data-f="NoneWorkoutBecauseLowerBack" data-t="b" /> <label for="f_NoneWorkoutBecauseLowerBack">None Workout Because Lower Back</label></p>
      <p><input type="checkbox" id="f_NoneWorkoutBecauseOtherIllness" data-f="NoneWorkoutBecauseOtherIllness" data-t="b" /> <label for="f_NoneWorkoutBecauseOtherIllness">None Workout Because Other Illness</label></p>
      <p><input type="checkbox" id="f_NoneWorkoutBecauseNoTime" data-f="NoneWorkoutBecauseNoTime" data-t="b" /> <label for="f_NoneWorkoutBecauseNoTime">None Workout Because No Time</label></p>
      <p><input type="checkbox" id="f_NoneWorkoutBecauseDontKnowHow" data-f="NoneWorkoutBecauseDontKnowHow" data-t="b" /> <label for="f_NoneWorkoutBecauseDontKnowHow">None Workout Because Dont Know How</label></p>
      <p><input type="checkbox" id="f_NoneWorkoutBecauseNotInterested" data-f="NoneWorkoutBecauseNotInterested" data-t="b" /> <label for="f_NoneWorkoutBecauseNotInterested">None Workout Because Not Interested</label></p>
      <p><input type="checkbox" id="f_NoneWorkoutBecauseOther" data-f="NoneWorkoutBecauseOther" data-t="b" /> <label for="f_NoneWorkoutBecauseOther">None Workout Because Other</label></p>
      <p><label for="f_NoneWorkoutBecauseOtherDescribe">None Workout Because Other Describe</label> <input type="text" id="f_NoneWorkoutBecauseOtherDescribe" data-f="NoneWorkoutBecauseOtherDescribe" /></p>
      <p><label for="f_SatisfactionOverallSatisfied">Satisfaction Overall Satisfied</label> <input type="text" id="f_SatisfactionOverallSatisfied" data-f="SatisfactionOverallSatisfied" /></p>
      <p><label for="f_SatisfactionWaitTimeSatisfactory">Satisfaction Wait Time Satisfactory</label> <input type="text" id="f_SatisfactionWaitTimeSatisfactory" data-f="SatisfactionWaitTimeSatisfactory" /></p>
      <p><label for="f_SatisfactionUnderstandConditionMoreNow">Satisfaction Understand Condition More Now</label> <input type="text" id="f_SatisfactionUnderstandConditionMoreNow" data-f="SatisfactionUnderstandConditionMoreNow" /></p>
      <p><label for="f_SatisfactionRecommendationsAndAdviceHelpful">Satisfaction Recommendations And Advice Helpful</label> <input type="text" id="f_SatisfactionRecommendationsAndAdviceHelpful" data-f="SatisfactionRecommendationsAndAdviceHelpful" /></p>
      <p><label for="f_SatisfactionEducationMaterialsUseful">Satisfaction Education Materials Useful</label> <input type="text" id="f_SatisfactionEducationMaterialsUseful" data-f="SatisfactionEducationMaterialsUseful" /></p>
      <p><label for="f_SatisfactionConfidentInClinicianAssigned">Satisfaction Confident In Clinician Assigned</label> <input type="text" id="f_SatisfactionConfidentInClinicianAssigned" data-f="SatisfactionConfidentInClinicianAssigned" /></p>
      <p><label for="f_SatisfactionComments">Satisfaction Comments</label> <input type="text" id="f_SatisfactionComments" data-f="SatisfactionComments" /></p>
      <p><label for="f_BackPainAtBest">Back Pain At Best</label> <input type="text" id="f_BackPainAtBest" data-f="BackPainAtBest" /></p>
      <p><label for="f_BackPainAtWorst">Back Pain At Worst</label> <input type="text" id="f_BackPainAtWorst" data-f="BackPainAtWorst" /></p>
      <p><label for="f_LegPainAtBest">Leg Pain At Best</label> <input type="text" id="f_LegPainAtBest" data-f="LegPainAtBest" /></p>
      <p><label for="f_LegPainAtWorst">Leg Pain At Worst</label> <input type="text" id="f_LegPainAtWorst" data-f="LegPainAtWorst" /></p>
      <p><label for="f_HowLongSitComfortably">How Long Sit Comfortably</label> <input type="text" id="f_HowLongSitComfortably" data-f="HowLongSitComfortably" /></p>
      <p><label for="f_HowLongStandComfortably">How Long Stand Comfortably</label> <input type="text" id="f_HowLongStandComfortably" data-f="HowLongStandComfortably" /></p>
      <p><label for="f_HowLongWalkComfortably">How Long Walk Comfortably</label> <input type="text" id="f_HowLongWalkComfortably" data-f="HowLongWalkComfortably" /></p>
      <p><label for="f_HowLongSleepComfortably">How Long Sleep Comfortably</label> <input type="text" id="f_HowLongSleepComfortably" data-f="HowLongSleepComfortably" /></p>
      <p><label for="f_LowBackPain">Low Back Pain</label> <input type="text" id="f_LowBackPain" data-f="LowBackPain" /></p>
      <p><label for="f_LegPain">Leg Pain</label> <input type="text" id="f_LegPain" data-f="LegPain" /></p>
      <p><label for="f_NumbLegOrFoot">Numb Leg Or Foot</label> <input type="text" id="f_NumbLegOrFoot" data-f="NumbLegOrFoot" /></p>
      <p><label for="f_WeaknessInLegOrFoot">Weakness In Leg Or Foot</label> <input type="text" id="f_WeaknessInLegOrFoot" data-f="WeaknessInLegOrFoot" /></p>
      <p><input type="checkbox" id="f_PainIsImproving" data-f="PainIsImproving" data-t="b" /> <label for="f_PainIsImproving">Pain Is Improving</label></p>
      <p><input type="checkbox" id="f_PainIsStayingTheSame" data-f="PainIsStayingTheSame" data-t="b" /> <label for="f_PainIsStayingTheSame">Pain Is Staying The Same</label></p>
      <p><input type="checkbox" id="f_PainIsGettingWorse" data-f="PainIsGettingWorse" data-t="b" /> <label for="f_PainIsGettingWorse">Pain Is Getting Worse</label></p>
      <p><input type="checkbox" id="f_WrokoutNone" data-f="WrokoutNone" data-t="b" /> <label for="f_WrokoutNone">Wrokout None</label></p>
      <p><label for="f_BackPainDiagramDocumentID">Back Pain Diagram Document ID</label> <input type="text" id="f_BackPainDiagramDocumentID" data-f="BackPainDiagramDocumentID" /></p>
      <p><button type="button" onclick="return soSubmit();">Save</button></p>
    </div>
    <script type="text/javascript">
      // Saves the answers through the form's web method (then reopens the saved document), and loads a saved document's answers.
      function soWM(method, data) {
        var x = new XMLHttpRequest();
        x.open('POST', '<%= ResolveUrl("~/ws/utility.asmx/") %>' + method, false);
        x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
        x.send(JSON.stringify(data));
        if (x.status != 200) { alert('The form could not be saved: ' + x.responseText); return null; }
        return JSON.parse(x.responseText);
      }
      function soVal(id) { return parseInt(document.getElementById(id).value, 10) || -1; }
      function soIds() { return { DocumentId: soVal('<%= hfDocumentID.ClientID %>'), PatientId: soVal('<%= hfPatientID.ClientID %>'), ReferralId: soVal('<%= hfReferralID.ClientID %>') }; }
      function soSubmit() {
        var r = soIds(); r.Answers = [];
        var f = document.querySelectorAll('#soAnswers [data-f]');
        for (var i = 0; i < f.length; i++) {
          var v = f[i].getAttribute('data-t') == 'b' ? (f[i].checked ? 'True' : 'False') : f[i].value;
          if (v !== '') r.Answers.push({ DbFieldId: f[i].getAttribute('data-f'), Value: v, SectionId: 'iInfo' });
        }
        var res = soWM('Submit_BRISATRAFollowUpForm', { request: r });
        if (res == null || res.d == null) return false;
        if (!(res.d.DocumentId > 0)) { alert('The form was not saved.'); return false; }
        var tn = /[?&]tn=([^&]*)/.exec(window.location.search);
        window.location.href = window.location.pathname + '?id=' + res.d.DocumentId + '&tn=' + (tn ? tn[1] : 'Document_' + res.d.DocumentId);
        return false;
      }
      (function () {
        var r = soIds();
        if (r.DocumentId <= 0) return;
        var res = soWM('Get_BRISATRAFollowUpFormData', { request: r });
        if (res == null || res.d == null || res.d.Answers == null) return;
        for (var i = 0; i < res.d.Answers.length; i++) {
          var a = res.d.Answers[i], e = document.getElementById('f_' + a.DbFieldId);
          if (!e) continue;
          if (e.getAttribute('data-t') == 'b') e.checked = String(a.Value).toLowerCase() == 'true'; else e.value = a.Value == null ? '' : a.Value;
        }
      })();
    </script>
  </form>
</body>
</html>


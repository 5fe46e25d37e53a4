<%@ Page Language="C#" Inherits="SecondOpinion.forms.CRTIntakeQuestionnaire" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>CRT Intake Questionnaire</title></head>
<body>
  <form id="Form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="false" />
    <h1>CRT Intake Questionnaire</h1>
    <span id="pageTitle" runat="server"></span>
    <asp:Literal ID="Literal305" runat="server" />
    <asp:HiddenField ID="hfId" runat="server" />
    <asp:HiddenField ID="hfIsLocked" runat="server" />
    <asp:HiddenField ID="hfHasRightToLock" runat="server" />
    <asp:HiddenField ID="hfLockedByUsername" runat="server" />
    <asp:HiddenField ID="hfDocumentID" runat="server" />
    <asp:HiddenField ID="hfPatientID" runat="server" />
    <asp:HiddenField ID="hfReferralID" runat="server" />
    <asp:HiddenField ID="hfIsEditing" runat="server" />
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
    </div>
    <div id="divTopBarPopout" runat="server">
      <asp:Literal ID="Literal23" runat="server" />
      <asp:Literal ID="Literal310" runat="server" />
    </div>
    <span id="ddlLanguages" runat="server"></span>
    <span id="headerTitle" runat="server"></span>
    <asp:Literal ID="Literal3" runat="server" />
    <span id="lblPatientName" runat="server"></span>
    <span id="lblPatientDOB" runat="server"></span>
    <span id="lblPatienAge" runat="server"></span>
    <asp:Literal ID="Literal29" runat="server" />
    <input type="radio" id="rbStartedSchoolYes" name="rbStartedSchool" runat="server" /><label for="rbStartedSchoolYes">Started School Yes</label><br />
    <asp:Literal ID="Literal25" runat="server" />
    <input type="radio" id="rbStartedSchoolNo" name="rbStartedSchool" runat="server" /><label for="rbStartedSchoolNo">Started School No</label><br />
    <asp:Literal ID="Literal26" runat="server" />
    <asp:Literal ID="Literal2" runat="server" />
    <asp:Literal ID="Literal1" runat="server" />
    <asp:Literal ID="Literal4" runat="server" />
    <asp:Literal ID="Literal5" runat="server" />
    <asp:Literal ID="Literal6" runat="server" />
    <asp:Literal ID="Literal7" runat="server" />
    <asp:Literal ID="Literal8" runat="server" />
    <input type="radio" id="rbHowLongConcern1Month" name="rbHowLongConcern" runat="server" /><label for="rbHowLongConcern1Month">How Long Concern1 Month</label><br />
    <asp:Literal ID="Literal9" runat="server" />
    <input type="radio" id="rbHowLongConcern3Month" name="rbHowLongConcern" runat="server" /><label for="rbHowLongConcern3Month">How Long Concern3 Month</label><br />
    <asp:Literal ID="Literal10" runat="server" />
    <input type="radio" id="rbHowLongConcern6MonthOrMore" name="rbHowLongConcern" runat="server" /><label for="rbHowLongConcern6MonthOrMore">How Long Concern6 Month Or More</label><br />
    <asp:Literal ID="Literal11" runat="server" />
    <asp:Literal ID="Literal12" runat="server" />
    <input type="radio" id="rbHaveOfficialDiagnosisYes" name="rbHaveOfficialDiagnosis" runat="server" /><label for="rbHaveOfficialDiagnosisYes">Have Official Diagnosis Yes</label><br />
    <asp:Literal ID="Literal13" runat="server" />
    <input type="radio" id="rbHaveOfficialDiagnosisNo" name="rbHaveOfficialDiagnosis" runat="server" /><label for="rbHaveOfficialDiagnosisNo">Have Official Diagnosis No</label><br />
    <asp:Literal ID="Literal14" runat="server" />
    <asp:Literal ID="Literal15" runat="server" />
    <asp:Literal ID="Literal16" runat="server" />
    <asp:Literal ID="Literal17" runat="server" />
    <input type="radio" id="rbChallendesAffectMinimal" name="rbChallendesAffect" runat="server" /><label for="rbChallendesAffectMinimal">Challendes Affect Minimal</label><br />
    <asp:Literal ID="Literal18" runat="server" />
    <input type="radio" id="rbChallendesAffectSome" name="rbChallendesAffect" runat="server" /><label for="rbChallendesAffectSome">Challendes Affect Some</label><br />
    <asp:Literal ID="Literal19" runat="server" />
    <input type="radio" id="rbChallendesAffectMany" name="rbChallendesAffect" runat="server" /><label for="rbChallendesAffectMany">Challendes Affect Many</label><br />
    <asp:Literal ID="Literal20" runat="server" />
    <input type="radio" id="rbChallendesAffectSignificant" name="rbChallendesAffect" runat="server" /><label for="rbChallendesAffectSignificant">Challendes Affect Significant</label><br />
    <asp:Literal ID="Literal21" runat="server" />
    <asp:Literal ID="Literal22" runat="server" />
    <input type="radio" id="rbIsFirstChildYes" name="rbIsFirstChild" runat="server" /><label for="rbIsFirstChildYes">Is First Child Yes</label><br />
    <asp:Literal ID="Literal24" runat="server" />
    <input type="radio" id="IsFirstChildNo" name="rbIsFirstChild" runat="server" /><label for="IsFirstChildNo">Is First Child No</label><br />
    <asp:Literal ID="Literal27" runat="server" />
    <asp:Literal ID="Literal28" runat="server" />
    <asp:Literal ID="Literal30" runat="server" />
    <input type="radio" id="rbHistoryOfDevelOrHealthConcernsYes" name="rbHistoryOfDevelOrHealthConcerns" runat="server" /><label for="rbHistoryOfDevelOrHealthConcernsYes">History Of Devel Or Health Concerns Yes</label><br />
    <asp:Literal ID="Literal31" runat="server" />
    <input type="radio" id="rbHistoryOfDevelOrHealthConcernsNo" name="rbHistoryOfDevelOrHealthConcerns" runat="server" /><label for="rbHistoryOfDevelOrHealthConcernsNo">History Of Devel Or Health Concerns No</label><br />
    <asp:Literal ID="Literal32" runat="server" />
    <asp:Literal ID="Literal33" runat="server" />
    <asp:Literal ID="Literal34" runat="server" />
    <input type="checkbox" id="cbIsSeeingOtherAgenciesPublicHealth" runat="server" /><label for="cbIsSeeingOtherAgenciesPublicHealth">Is Seeing Other Agencies Public Health</label><br />
    <asp:Literal ID="Literal35" runat="server" />
    <input type="checkbox" id="cbIsSeeingOtherAgenciesFACEW" runat="server" /><label for="cbIsSeeingOtherAgenciesFACEW">Is Seeing Other Agencies FACEW</label><br />
    <asp:Literal ID="Literal36" runat="server" />
    <input type="checkbox" id="cbIsSeeingOtherAgenciesTWM" runat="server" /><label for="cbIsSeeingOtherAgenciesTWM">Is Seeing Other Agencies TWM</label><br />
    <asp:Literal ID="Literal38" runat="server" />
    <input type="checkbox" id="cbIsSeeingOtherAgenciesPediatrician" runat="server" /><label for="cbIsSeeingOtherAgenciesPediatrician">Is Seeing Other Agencies Pediatrician</label><br />
    <asp:Literal ID="Literal39" runat="server" />
    <input type="checkbox" id="cbIsSeeingOtherAgenciesSLP" runat="server" /><label for="cbIsSeeingOtherAgenciesSLP">Is Seeing Other Agencies SLP</label><br />
    <asp:Literal ID="Literal40" runat="server" />
    <input type="checkbox" id="cbIsSeeingOtherAgenciesSocialWork" runat="server" /><label for="cbIsSeeingOtherAgenciesSocialWork">Is Seeing Other Agencies Social Work</label><br />
    <asp:Literal ID="Literal41" runat="server" />
    <input type="checkbox" id="cbIsSeeingOtherAgenciesOther" runat="server" /><label for="cbIsSeeingOtherAgenciesOther">Is Seeing Other Agencies Other</label><br />
    <asp:Literal ID="Literal42" runat="server" />
    <asp:Literal ID="Literal37" runat="server" />
    <asp:Literal ID="Literal43" runat="server" />
    <asp:Literal ID="Literal44" runat="server" />
    <input type="radio" id="rbAttendDaycareYes" name="rbAttendDaycare" runat="server" /><label for="rbAttendDaycareYes">Attend Daycare Yes</label><br />
    <asp:Literal ID="Literal45" runat="server" />
    <input type="radio" id="rbAttendDaycareNo" name="rbAttendDaycare" runat="server" /><label for="rbAttendDaycareNo">Attend Daycare No</label><br />
    <asp:Literal ID="Literal46" runat="server" />
    <asp:Literal ID="Literal47" runat="server" />
    <asp:Literal ID="Literal48" runat="server" />
    <input type="radio" id="rbRecentHospitalizationsOrAppointmentsYes" name="rbRecentHospitalizationsOrAppointments" runat="server" /><label for="rbRecentHospitalizationsOrAppointmentsYes">Recent Hospitalizations Or Appointments Yes</label><br />
    <asp:Literal ID="Literal49" runat="server" />
    <input type="radio" id="rbRecentHospitalizationsOrAppointmentsNo" name="rbRecentHospitalizationsOrAppointments" runat="server" /><label for="rbRecentHospitalizationsOrAppointmentsNo">Recent Hospitalizations Or Appointments No</label><br />
    <asp:Literal ID="Literal50" runat="server" />
    <asp:Literal ID="Literal51" runat="server" />
    <asp:Literal ID="Literal52" runat="server" />
    <asp:Literal ID="Literal56" runat="server" />
    <input type="radio" id="rbFeedingNutritionOrGrowthYes" name="rbFeedingNutritionOrGrowth" runat="server" /><label for="rbFeedingNutritionOrGrowthYes">Feeding Nutrition Or Growth Yes</label><br />
    <asp:Literal ID="Literal53" runat="server" />
    <input type="radio" id="rbFeedingNutritionOrGrowthNo" name="rbFeedingNutritionOrGrowth" runat="server" /><label for="rbFeedingNutritionOrGrowthNo">Feeding Nutrition Or Growth No</label><br />
    <asp:Literal ID="Literal54" runat="server" />
    <asp:Literal ID="Literal55" runat="server" />
    <asp:Literal ID="Literal57" runat="server" />
    <input type="radio" id="rbMealtimesStressfulYes" name="rbMealtimesStressful" runat="server" /><label for="rbMealtimesStressfulYes">Mealtimes Stressful Yes</label><br />
    <asp:Literal ID="Literal59" runat="server" />
    <input type="radio" id="rbMealtimesStressfulNo" name="rbMealtimesStressful" runat="server" /><label for="rbMealtimesStressfulNo">Mealtimes Stressful No</label><br />
    <asp:Literal ID="Literal60" runat="server" />
    <asp:Literal ID="Literal58" runat="server" />
    <input type="checkbox" id="cbPickyEaterRefusesCertainFoods" runat="server" /><label for="cbPickyEaterRefusesCertainFoods">Picky Eater Refuses Certain Foods</label><br />
    <asp:Literal ID="Literal61" runat="server" />
    <input type="checkbox" id="cbPickyEaterRigidlyEatsCertainFoods" runat="server" /><label for="cbPickyEaterRigidlyEatsCertainFoods">Picky Eater Rigidly Eats Certain Foods</label><br />
    <asp:Literal ID="Literal62" runat="server" />
    <input type="checkbox" id="cbPickyEaterRefusesEntire" runat="server" /><label for="cbPickyEaterRefusesEntire">Picky Eater Refuses Entire</label><br />
    <asp:Literal ID="Literal63" runat="server" />
    <input type="checkbox" id="cbPickyEaterHasMealMeltdowns" runat="server" /><label for="cbPickyEaterHasMealMeltdowns">Picky Eater Has Meal Meltdowns</label><br />
    <asp:Literal ID="Literal64" runat="server" />
    <input type="checkbox" id="cbPickyEaterEatsLessThan20" runat="server" /><label for="cbPickyEaterEatsLessThan20">Picky Eater Eats Less Than20</label><br />
    <asp:Literal ID="Literal65" runat="server" />
    <input type="checkbox" id="cbPickyEaterOther" runat="server" /><label for="cbPickyEaterOther">Picky Eater Other</label><br />
    <asp:Literal ID="Literal66" runat="server" />
    <asp:Literal ID="Literal68" runat="server" />
    <asp:Literal ID="Literal67" runat="server" />
    <asp:Literal ID="Literal69" runat="server" />
    <input type="radio" id="rbGrossMotorSkillsYes" name="rbGrossMotorSkills" runat="server" /><label for="rbGrossMotorSkillsYes">Gross Motor Skills Yes</label><br />
    <asp:Literal ID="Literal70" runat="server" />
    <input type="radio" id="rbGrossMotorSkillsNo" name="rbGrossMotorSkills" runat="server" /><label for="rbGrossMotorSkillsNo">Gross Motor Skills No</label><br />
    <asp:Literal ID="Literal71" runat="server" />
    <asp:Literal ID="Literal72" runat="server" />
    <asp:Literal ID="Literal73" runat="server" />
    <asp:Literal ID="Literal74" runat="server" />
    <input type="radio" id="rbFineMotorSkillsYes" name="rbFineMotorSkills" runat="server" /><label for="rbFineMotorSkillsYes">Fine Motor Skills Yes</label><br />
    <asp:Literal ID="Literal75" runat="server" />
    <input type="radio" id="rbFineMotorSkillsNo" name="rbFineMotorSkills" runat="server" /><label for="rbFineMotorSkillsNo">Fine Motor Skills No</label><br />
    <asp:Literal ID="Literal76" runat="server" />
    <asp:Literal ID="Literal77" runat="server" />
    <asp:Literal ID="Literal78" runat="server" />
    <asp:Literal ID="Literal79" runat="server" />
    <input type="radio" id="rbUnderstandingTalkingSocializingHearingYes" name="rbUnderstandingTalkingSocializingHearing" runat="server" /><label for="rbUnderstandingTalkingSocializingHearingYes">Understanding Talking Socializing Hearing Yes</label><br />
    <asp:Literal ID="Literal80" runat="server" />
    <input type="radio" id="rbUnderstandingTalkingSocializingHearingNo" name="rbUnderstandingTalkingSocializingHearing" runat="server" /><label for="rbUnderstandingTalkingSocializingHearingNo">Understanding Talking Socializing Hearing No</label><br />
    <asp:Literal ID="Literal81" runat="server" />
    <asp:Literal ID="Literal82" runat="server" />
    <asp:Literal ID="Literal83" runat="server" />
    <input type="radio" id="rbHearingTestYes" name="rbHearingTest" runat="server" /><label for="rbHearingTestYes">Hearing Test Yes</label><br />
    <asp:Literal ID="Literal84" runat="server" />
    <input type="radio" id="rbHearingTestNo" name="rbHearingTest" runat="server" /><label for="rbHearingTestNo">Hearing Test No</label><br />
    <asp:Literal ID="Literal85" runat="server" />
    <asp:Literal ID="Literal86" runat="server" />
    <asp:Literal ID="Literal87" runat="server" />
    <input type="radio" id="rbToiletingOrSleepYes" name="rbToiletingOrSleep" runat="server" /><label for="rbToiletingOrSleepYes">Toileting Or Sleep Yes</label><br />
    <asp:Literal ID="Literal88" runat="server" />
    <input type="radio" id="rbToiletingOrSleepNo" name="rbToiletingOrSleep" runat="server" /><label for="rbToiletingOrSleepNo">Toileting Or Sleep No</label><br />
    <asp:Literal ID="Literal89" runat="server" />
    <asp:Literal ID="Literal90" runat="server" />
    <asp:Literal ID="Literal91" runat="server" />
    <asp:Literal ID="Literal92" runat="server" />
    <input type="radio" id="rbSensoryResponsesYes" name="rbSensoryResponses" runat="server" /><label for="rbSensoryResponsesYes">Sensory Responses Yes</label><br />
    <asp:Literal ID="Literal93" runat="server" />
    <input type="radio" id="rbSensoryResponsesNo" name="rbSensoryResponses" runat="server" /><label for="rbSensoryResponsesNo">Sensory Responses No</label><br />
    <asp:Literal ID="Literal94" runat="server" />
    <asp:Literal ID="Literal95" runat="server" />
    <asp:Literal ID="Literal96" runat="server" />
    <input type="radio" id="cbRateLevelOfConcern0" name="cbRateLevelOfConcern" runat="server" /><label for="cbRateLevelOfConcern0">Rate Level Of Concern0</label><br />
    <asp:Literal ID="Literal97" runat="server" />
    <input type="radio" id="cbRateLevelOfConcern1" name="cbRateLevelOfConcern" runat="server" /><label for="cbRateLevelOfConcern1">Rate Level Of Concern1</label><br />
    <asp:Literal ID="Literal98" runat="server" />
    <input type="radio" id="cbRateLevelOfConcern2" name="cbRateLevelOfConcern" runat="server" /><label for="cbRateLevelOfConcern2">Rate Level Of Concern2</label><br />
    <asp:Literal ID="Literal99" runat="server" />
    <input type="radio" id="cbRateLevelOfConcern3" name="cbRateLevelOfConcern" runat="server" /><label for="cbRateLevelOfConcern3">Rate Level Of Concern3</label><br />
    <asp:Literal ID="Literal100" runat="server" />
    <input type="radio" id="cbRateLevelOfConcern4" name="cbRateLevelOfConcern" runat="server" /><label for="cbRateLevelOfConcern4">Rate Level Of Concern4</label><br />
    <asp:Literal ID="Literal101" runat="server" />
    <input type="radio" id="cbRateLevelOfConcern5" name="cbRateLevelOfConcern" runat="server" /><label for="cbRateLevelOfConcern5">Rate Level Of Concern5</label><br />
    <asp:Literal ID="Literal102" runat="server" />
    <input type="radio" id="cbRateLevelOfConcern6" name="cbRateLevelOfConcern" runat="server" /><label for="cbRateLevelOfConcern6">Rate Level Of Concern6</label><br />
    <asp:Literal ID="Literal103" runat="server" />
    <input type="radio" id="cbRateLevelOfConcern7" name="cbRateLevelOfConcern" runat="server" /><label for="cbRateLevelOfConcern7">Rate Level Of Concern7</label><br />
    <asp:Literal ID="Literal105" runat="server" />
    <input type="radio" id="cbRateLevelOfConcern8" name="cbRateLevelOfConcern" runat="server" /><label for="cbRateLevelOfConcern8">Rate Level Of Concern8</label><br />
    <asp:Literal ID="Literal106" runat="server" />
    <input type="radio" id="cbRateLevelOfConcern9" name="cbRateLevelOfConcern" runat="server" /><label for="cbRateLevelOfConcern9">Rate Level Of Concern9</label><br />
    <asp:Literal ID="Literal107" runat="server" />
    <input type="radio" id="cbRateLevelOfConcern10" name="cbRateLevelOfConcern" runat="server" /><label for="cbRateLevelOfConcern10">Rate Level Of Concern10</label><br />
    <asp:Literal ID="Literal108" runat="server" />
    <asp:Literal ID="Literal104" runat="server" />
    <asp:Literal ID="Literal109" runat="server" />
    <input type="radio" id="rbCanAttendAppointmentShortNoticeYes" name="rbCanAttendAppointmentShortNotice" runat="server" /><label for="rbCanAttendAppointmentShortNoticeYes">Can Attend Appointment Short Notice Yes</label><br />
    <asp:Literal ID="Literal110" runat="server" />
    <input type="radio" id="rbCanAttendAppointmentShortNoticeNo" name="rbCanAttendAppointmentShortNotice" runat="server" /><label for="rbCanAttendAppointmentShortNoticeNo">Can Attend Appointment Short Notice No</label><br />
    <asp:Literal ID="Literal111" runat="server" />
    <asp:Label ID="lblResult" runat="server" />
    <div id="divSaveAndSubmit" runat="server">
      <asp:Button ID="btnSaveDraft" runat="server" Text="Save draft" OnClientClick="return soSave(true);" OnClick="btnSubmit_Click" />
      <asp:Button ID="btnSubmitFinal" runat="server" Text="Submit" OnClientClick="return soSave(false);" OnClick="btnSubmit_Click" />
    </div>
    <h2>Answers</h2>
    <div id="soAnswers">
      <p><input type="checkbox" id="f_IsSeeingOtherAgenciesFACEW" data-f="IsSeeingOtherAgenciesFACEW" data-t="b" /> <label for="f_IsSeeingOtherAgenciesFACEW">Is Seeing Other Agencies FACEW</label></p>
      <p><input type="checkbox" id="f_IsSeeingOtherAgenciesOther" data-f="IsSeeingOtherAgenciesOther" data-t="b" /> <label for="f_IsSeeingOtherAgenciesOther">Is Seeing Other Agencies Other</label></p>
      <p><input type="checkbox" id="f_IsSeeingOtherAgenciesPediatrician" data-f="IsSeeingOtherAgenciesPediatrician" data-t="b" /> <label for="f_IsSeeingOtherAgenciesPediatrician">Is Seeing Other Agencies Pediatrician</label></p>
      <p><input type="checkbox" id="f_IsSeeingOtherAgenciesPublicHealth" data-f="IsSeeingOtherAgenciesPublicHealth" data-t="b" /> <label for="f_IsSeeingOtherAgenciesPublicHealth">Is Seeing Other Agencies Public Health</label></p>
      <p><input type="checkbox" id="f_IsSeeingOtherAgenciesSLP" data-f="IsSeeingOtherAgenciesSLP" data-t="b" /> <label for="f_IsSeeingOtherAgenciesSLP">Is Seeing Other Agencies SLP</label></p>
      <p><input type="checkbox" id="f_IsSeeingOtherAgenciesSocialWork" data-f="IsSeeingOtherAgenciesSocialWork" data-t="b" /> <label for="f_IsSeeingOtherAgenciesSocialWork">Is Seeing Other Agencies Social Work</label></p>
      <p><input type="checkbox" id="f_IsSeeingOtherAgenciesTWM" data-f="IsSeeingOtherAgenciesTWM" data-t="b" /> <label for="f_IsSeeingOtherAgenciesTWM">Is Seeing Other Agencies TWM</label></p>
      <p><input type="checkbox" id="f_PickyEaterEatsLessThan20" data-f="PickyEaterEatsLessThan20" data-t="b" /> <label for="f_PickyEaterEatsLessThan20">Picky Eater Eats Less Than20</label></p>
      <p><input type="checkbox" id="f_PickyEaterHasMealMeltdowns" data-f="PickyEaterHasMealMeltdowns" data-t="b" /> <label for="f_PickyEaterHasMealMeltdowns">Picky Eater Has Meal Meltdowns</label></p>
      <p><input type="checkbox" id="f_PickyEaterOther" data-f="PickyEaterOther" data-t="b" /> <label for="f_PickyEaterOther">Picky Eater Other</label></p>
      <p><input type="checkbox" id="f_PickyEaterRefusesCertainFoods" data-f="PickyEaterRefusesCertainFoods" data-t="b" /> <label for="f_PickyEaterRefusesCertainFoods">Picky Eater Refuses Certain Foods</label></p>
      <p><input type="checkbox" id="f_PickyEaterRefusesEntire" data-f="PickyEaterRefusesEntire" data-t="b" /> <label for="f_PickyEaterRefusesEntire">Picky Eater Refuses Entire</label></p>
      <p><input type="checkbox" id="f_PickyEaterRigidlyEatsCertainFoods" data-f="PickyEaterRigidlyEatsCertainFoods" data-t="b" /> <label for="f_PickyEaterRigidlyEatsCertainFoods">Picky Eater Rigidly Eats Certain Foods</label></p>
      <p><input type="checkbox" id="f_RateLevelOfConcern0" data-f="RateLevelOfConcern0" data-t="b" /> <label for="f_RateLevelOfConcern0">Rate Level Of Concern0</label></p>
      <p><input type="checkbox" id="f_RateLevelOfConcern1" data-f="RateLevelOfConcern1" data-t="b" /> <label for="f_RateLevelOfConcern1">Rate Level Of Concern1</label></p>
      <p><input type="checkbox" id="f_RateLevelOfConcern10" data-f="RateLevelOfConcern10" data-t="b" /> <label for="f_RateLevelOfConcern10">Rate Level Of Concern10</label></p>
      <p><input type="checkbox" id="f_RateLevelOfConcern2" data-f="RateLevelOfConcern2" data-t="b" /> <label for="f_RateLevelOfConcern2">Rate Level Of Concern2</label></p>
      <p><input type="checkbox" id="f_RateLevelOfConcern3" data-f="RateLevelOfConcern3" data-t="b" /> <label for="f_RateLevelOfConcern3">Rate Level Of Concern3</label></p>
      <p><input type="checkbox" id="f_RateLevelOfConcern4" data-f="RateLevelOfConcern4" data-t="b" /> <label for="f_RateLevelOfConcern4">Rate Level Of Concern4</label></p>
      <p><input type="checkbox" id="f_RateLevelOfConcern5" data-f="RateLevelOfConcern5" data-t="b" /> <label for="f_RateLevelOfConcern5">Rate Level Of Concern5</label></p>
      <p><input type="checkbox" id="f_RateLevelOfConcern6" data-f="RateLevelOfConcern6" data-t="b" /> <label for="f_RateLevelOfConcern6">Rate Level Of Concern6</label></p>
      <p><input type="checkbox" id="f_RateLevelOfConcern7" data-f="RateLevelOfConcern7" data-t="b" /> <label for="f_RateLevelOfConcern7">Rate Level Of Concern7</label></p>
      <p><input type="checkbox" id="f_RateLevelOfConcern8" data-f="RateLevelOfConcern8" data-t="b" /> <label for="f_RateLevelOfConcern8">Rate Level Of Concern8</label></p>
      <p><input type="checkbox" id="f_RateLevelOfConcern9" data-f="RateLevelOfConcern9" data-t="b" /> <label for="f_RateLevelOfConcern9">Rate Level Of Concern9</label></p>
      <p><input type="checkbox" id="f_AttendDaycareNo" data-f="AttendDaycareNo" data-t="b" /> <label for="f_AttendDaycareNo">Attend Daycare No</label></p>
      <p><input type="checkbox" id="f_AttendDaycareYes" data-f="AttendDaycareYes" data-t="b" /> <label for="f_AttendDaycareYes">Attend Daycare Yes</label></p>
      <p><input type="checkbox" id="f_CanAttendAppointmentShortNoticeNo" data-f="CanAttendAppointmentShortNoticeNo" data-t="b" /> <label for="f_CanAttendAppointmentShortNoticeNo">Can Attend Appointment Short Notice No</label></p>
      <p><input type="checkbox" id="f_CanAttendAppointmentShortNoticeYes" data-f="CanAttendAppointmentShortNoticeYes" data-t="b" /> <label for="f_CanAttendAppointmentShortNoticeYes">Can Attend Appointment Short Notice Yes</label></p>
      <p><input type="checkbox" id="f_ChallendesAffectMany" data-f="ChallendesAffectMany" data-t="b" /> <label for="f_ChallendesAffectMany">Challendes Affect Many</label></p>
      <p><input type="checkbox" id="f_ChallendesAffectMinimal" data-f="ChallendesAffectMinimal" data-t="b" /> <label for="f_ChallendesAffectMinimal">Challendes Affect Minimal</label></p>
      <p><input type="checkbox" id="f_ChallendesAffectSignificant" data-f="ChallendesAffectSignificant" data-t="b" /> <label for="f_ChallendesAffectSignificant">Challendes Affect Significant</label></p>
      <p><input type="checkbox" id="f_ChallendesAffectSome" data-f="ChallendesAffectSome" data-t="b" /> <label for="f_ChallendesAffectSome">Challendes Affect Some</label></p>
      <p><input type="checkbox" id="f_FeedingNutritionOrGrowthNo" data-f="FeedingNutritionOrGrowthNo" data-t="b" /> <label for="f_FeedingNutritionOrGrowthNo">Feeding Nutrition Or Growth No</label></p>
      <p><input type="checkbox" id="f_FeedingNutritionOrGrowthYes" data-f="FeedingNutritionOrGrowthYes" data-t="b" /> <label for="f_FeedingNutritionOrGrowthYes">Feeding Nutrition Or Growth Yes</label></p>
      <p><input type="checkbox" id="f_FineMotorSkillsNo" data-f="FineMotorSkillsNo" data-t="b" /> <label for="f_FineMotorSkillsNo">Fine Motor Skills No</label></p>
      <p><input type="checkbox" id="f_FineMotorSkillsYes" data-f="FineMotorSkillsYes" data-t="b" /> <label for="f_FineMotorSkillsYes">Fine Motor Skills Yes</label></p>
      <p><input type="checkbox" id="f_GrossMotorSkillsNo" data-f="GrossMotorSkillsNo" data-t="b" /> <label for="f_GrossMotorSkillsNo">Gross Motor Skills No</label></p>
      <p><input type="checkbox" id="f_GrossMotorSkillsYes" data-f="GrossMotorSkillsYes" data-t="b" /> <label for="f_GrossMotorSkillsYes">Gross Motor Skills Yes</label></p>
      <p><input type="checkbox" id="f_HaveOfficialDiagnosisNo" data-f="HaveOfficialDiagnosisNo" data-t="b" /> <label for="f_HaveOfficialDiagnosisNo">Have Official Diagnosis No</label></p>
      <p><input type="checkbox" id="f_HaveOfficialDiagnosisYes" data-f="HaveOfficialDiagnosisYes" data-t="b" /> <label for="f_HaveOfficialDiagnosisYes">Have Official Diagnosis Yes</label></p>
      <p><input type="checkbox" id="f_HearingTestNo" data-f="HearingTestNo" data-t="b" /> <label for="f_HearingTestNo">Hearing Test No</label></p>
      <p><input type="checkbox" id="f_HearingTestYes" data-f="HearingTestYes" data-t="b" /> <label for="f_HearingTestYes">Hearing Test Yes</label></p>
      <p><input type="checkbox" id="f_HistoryOfDevelOrHealthConcernsNo" data-f="HistoryOfDevelOrHealthConcernsNo" data-t="b" /> <label for="f_HistoryOfDevelOrHealthConcernsNo">History Of Devel Or Health Concerns No</label></p>
      <p><input type="checkbox" id="f_HistoryOfDevelOrHealthConcernsYes" data-f="HistoryOfDevelOrHealthConcernsYes" data-t="b" /> <label for="f_HistoryOfDevelOrHealthConcernsYes">History Of Devel Or Health Concerns Yes</label></p>
      <p><input type="checkbox" id="f_HowLongConcern1Month" data-f="HowLongConcern1Month" data-t="b" /> <label for="f_HowLongConcern1Month">How Long Concern1 Month</label></p>
      <p><input type="checkbox" id="f_HowLongConcern3Month" data-f="HowLongConcern3Month" data-t="b" /> <label for="f_HowLongConcern3Month">How Long Concern3 Month</label></p>
      <p><input type="checkbox" id="f_HowLongConcern6MonthOrMore" data-f="HowLongConcern6MonthOrMore" data-t="b" /> <label for="f_HowLongConcern6MonthOrMore">How Long Concern6 Month Or More</label></p>
      <p><input type="checkbox" id="f_IsFirstChildYes" data-f="IsFirstChildYes" data-t="b" /> <label for="f_IsFirstChildYes">Is First Child Yes</label></p>
      <p><input type="checkbox" id="f_MealtimesStressfulNo" data-f="MealtimesStressfulNo" data-t="b" /> <label for="f_MealtimesStressfulNo">Mealtimes Stressful No</label></p>
      <p><input type="checkbox" id="f_MealtimesStressfulYes" data-f="MealtimesStressfulYes" data-t="b" /> <label for="f_MealtimesStressfulYes">Mealtimes Stressful Yes</label></p>
      <p><input type="checkbox" id="f_RecentHospitalizationsOrAppointmentsNo" data-f="RecentHospitalizationsOrAppointmentsNo" data-t="b" /> <label for="f_RecentHospitalizationsOrAppointmentsNo">Recent Hospitalizations Or Appointments No</label></p>
      <p><input type="checkbox" id="f_RecentHospitalizationsOrAppointmentsYes" data-f="RecentHospitalizationsOrAppointmentsYes" data-t="b" /> <label for="f_RecentHospitalizationsOrAppointmentsYes">Recent Hospitalizations Or Appointments Yes</label></p>
      <p><input type="checkbox" id="f_SensoryResponsesNo" data-f="SensoryResponsesNo" data-t="b" /> <label for="f_SensoryResponsesNo">Sensory Responses No</label></p>
      <p><input type="checkbox" id="f_SensoryResponsesYes" data-f="SensoryResponsesYes" data-t="b" /> <label for="f_SensoryResponsesYes">Sensory Responses Yes</label></p>
      <p><input type="checkbox" id="f_StartedSchoolNo" data-f="StartedSchoolNo" data-t="b" /> <label for="f_StartedSchoolNo">Started School No</label></p>
      <p><input type="checkbox" id="f_StartedSchoolYes" data-f="StartedSchoolYes" data-t="b" /> <label for="f_StartedSchoolYes">Started School Yes</label></p>
      <p><input type="checkbox" id="f_ToiletingOrSleepNo" data-f="ToiletingOrSleepNo" data-t="b" /> <label for="f_ToiletingOrSleepNo">Toileting Or Sleep No</label></p>
      <p><input type="checkbox" id="f_ToiletingOrSleepYes" data-f="ToiletingOrSleepYes" data-t="b" /> <label for="f_ToiletingOrSleepYes">Toileting Or Sleep Yes</label></p>
      <p><input type="checkbox" id="f_UnderstandingTalkingSocializingHearingNo" data-f="UnderstandingTalkingSocializingHearingNo" data-t="b" /> <label for="f_UnderstandingTalkingSocializingHearingNo">Understanding Talking Socializing Hearing No</label></p>
      <p><input type="checkbox" id="f_UnderstandingTalkingSocializingHearingYes" data-f="UnderstandingTalkingSocializingHearingYes" data-t="b" /> <label for="f_UnderstandingTalkingSocializingHearingYes">Understanding Talking Socializing Hearing Yes</label></p>
      <p><label for="f_AttendDaycareWhich">Attend Daycare Which</label> <input type="text" id="f_AttendDaycareWhich" data-f="AttendDaycareWhich" /></p>
      <p><label for="f_CaregiverNames">Caregiver Names</label> <input type="text" id="f_CaregiverNames" data-f="CaregiverNames" /></p>
      <p><label for="f_ChildStrugglesWith">Child Struggles With</label> <input type="text" id="f_ChildStrugglesWith" data-f="ChildStrugglesWith" /></p>
      <p><label for="f_FamilySupport">Family Support</label> <input type="text" id="f_FamilySupport" data-f="FamilySupport" /></p>
      <p><label for="f_FeedingNutritionOrGrowthDescribe">Feeding Nutrition Or Growth Describe</label> <input type="text" id="f_FeedingNutritionOrGrowthDescribe" data-f="FeedingNutritionOrGrowthDescribe" /></p>
      <p><label for="f_GrossMotorSkillsDescribe">Gross Motor Skills Describe</label> <input type="text" id="f_GrossMotorSkillsDescribe" data-f="GrossMotorSkillsDescribe" /></p>
      <p><label for="f_HaveOfficialDiagnosisList">Have Official Diagnosis List</label> <input type="text" id="f_HaveOfficialDiagnosisList" data-f="HaveOfficialDiagnosisList" /></p>
      <p><label for="f_LanguageSpoken">Language Spoken</label> <input type="text" id="f_LanguageSpoken" data-f="LanguageSpoken" /></p>
      <p><label for="f_MainConcern">Main Concern</label> <input type="text" id="f_MainConcern" data-f="MainConcern" /></p>
      <p><label for="f_OtherChildAges">Other Child Ages</label> <input type="text" id="f_OtherChildAges" data-f="OtherChildAges" /></p>
      <p><label for="f_PhoneNumber">Phone Number</label> <input type="text" id="f_PhoneNumber" data-f="PhoneNumber" /></p>
      <p><label for="f_ReasonForReferral">Reason For Referral</label> <input type="text" id="f_ReasonForReferral" data-f="ReasonForReferral" /></p>
      <p><label for="f_ReferralSource">Referral Source</label> <input type="text" id="f_ReferralSource" data-f="ReferralSource" /></p>
      <p><label for="f_QuestionsHopeAnswered">Questions Hope Answered</label> <input type="text" id="f_QuestionsHopeAnswered" data-f="QuestionsHopeAnswered" /></p>
      <p><label for="f_FineMorotSkillsDescribe">Fine Morot Skills Describe</label> <input type="text" id="f_FineMorotSkillsDescribe" data-f="FineMorotSkillsDescribe" /></p>
      <p><label for="f_HistoryOfDevelOrHealthConcernsDescribe">History Of Devel Or Health Concerns Describe</label> <input type="text" id="f_HistoryOfDevelOrHealthConcernsDescribe" data-f="HistoryOfDevelOrHealthConcernsDescribe" /></p>
      <p><label for="f_IsSeeingOtherAgenciesDescribeAndIncludeNames">Is Seeing Other Agencies Describe And Include Names</label> <input type="text" id="f_IsSeeingOtherAgenciesDescribeAndIncludeNames" data-f="IsSeeingOtherAgenciesDescribeAndIncludeNames" /></p>
      <p><label for="f_PickyEaterExplain">Picky Eater Explain</label> <input type="text" id="f_PickyEaterExplain" data-f="PickyEaterExplain" /></p>
      <p><label for="f_RecentHospitalizationsOrAppointmentsDescribe">Recent Hospitalizations Or Appointments Describe</label> <input type="text" id="f_RecentHospitalizationsOrAppointmentsDescribe" data-f="RecentHospitalizationsOrAppointmentsDescribe" /></p>
      <p><label for="f_SensoryResponsesDescribe">Sensory Responses Describe</label> <input type="text" id="f_SensoryResponsesDescribe" data-f="SensoryResponsesDescribe" /></p>
      <p><label for="f_ToiletingOrSleepDescribe">Toileting Or Sleep Describe</label> <input type="text" id="f_ToiletingOrSleepDescribe" data-f="ToiletingOrSleepDescribe" /></p>
      <p><label for="f_UnderstandingTalkingSocializingHearingDescribe">Understanding Talking Socializing Hearing Describe</label> <input type="text" id="f_UnderstandingTalkingSocializingHearingDescribe" data-f="UnderstandingTalkingSocializingHearingDescribe" /></p>
    </div>
    <script type="text/javascript">
      // Calls the form's web methods: loads the saved answers into the fields, and saves them before the submit postback.
      function soWM(method, data) {
        var x = new XMLHttpRequest();
        x.open('POST', '<%= ResolveUrl("~/ws/utility.asmx/") %>' + method, false);
        x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
        x.send(JSON.stringify(data));
        if (x.status != 200) { alert('The form could not be saved: ' + x.responseText); return null; }
        return JSON.parse(x.responseText);
      }
      function soVal(id) { return parseInt(document.getElementById(id).value, 10) || -1; }
      function soSave(isDraft) {
        var r = { DocumentID: soVal('<%= hfDocumentID.ClientID %>'), PatientID: soVal('<%= hfPatientID.ClientID %>'), ReferralID: soVal('<%= hfReferralID.ClientID %>'), IsDraft: isDraft };
        var f = document.querySelectorAll('#soAnswers [data-f]');
        for (var i = 0; i < f.length; i++) {
          var t = f[i].getAttribute('data-t'), v = f[i].value;
          r[f[i].getAttribute('data-f')] = t == 'b' ? f[i].checked : t == 'nb' ? (v == '' ? null : v == 'true') : t == 'i' ? (parseInt(v, 10) || 0) : v;
        }
        var res = soWM('SaveCRTIntakeQ', { request: r });
        if (res == null) return false;
        document.getElementById('<%= hfId.ClientID %>').value = res.d;
        return true;
      }
      (function () {
        var id = soVal('<%= hfId.ClientID %>');
        if (id <= 0) return;
        var res = soWM('LoadCRTIntakeQ', { Id: id });
        if (res == null || res.d == null) return;
        var f = document.querySelectorAll('#soAnswers [data-f]');
        for (var i = 0; i < f.length; i++) {
          var v = res.d[f[i].getAttribute('data-f')], t = f[i].getAttribute('data-t');
          if (t == 'b') f[i].checked = !!v; else f[i].value = (v == null ? '' : String(v));
        }
      })();
    </script>
  </form>
</body>
</html>


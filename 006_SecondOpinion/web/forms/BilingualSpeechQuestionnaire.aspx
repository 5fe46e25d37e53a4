<%@ Page Language="C#" Inherits="SecondOpinion.forms.BilingualSpeechQuestionnaire" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="pageTitle" runat="server">Bilingual Speech Questionnaire</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="false" />
    <h1>Bilingual Speech Questionnaire</h1>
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
    <asp:HiddenField ID="hfDateFormat" runat="server" />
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
    <asp:Literal ID="Literal1" runat="server" />
    <asp:Literal ID="ltRelationToChild" runat="server" />
    <asp:Literal ID="ltLanguageSpokenToChild" runat="server" />
    <asp:Literal ID="ltChildStrongestLanguage" runat="server" />
    <asp:Literal ID="ltSectionFamilyHistory" runat="server" />
    <asp:Literal ID="ltChildName" runat="server" />
    <asp:Literal ID="Literal2" runat="server" />
    <asp:Literal ID="ltDOB" runat="server" />
    <label for="txtDOB">DOB</label> <input type="text" id="txtDOB" runat="server" /><br />
    <asp:Literal ID="ltGender" runat="server" />
    <asp:Literal ID="ltMedicareNumber" runat="server" />
    <asp:Literal ID="ltAddress" runat="server" />
    <asp:Literal ID="ltPhone" runat="server" />
    <asp:Literal ID="ltPhoneHome" runat="server" />
    <asp:Literal ID="ltPhoneCell" runat="server" />
    <asp:Literal ID="ltPhoneWork" runat="server" />
    <asp:Literal ID="ltMayLeaveMessage" runat="server" />
    <asp:Literal ID="ltLeaveMsgYes" runat="server" />
    <asp:Literal ID="ltLeaveMsgNo" runat="server" />
    <asp:Literal ID="ltTextReminders" runat="server" />
    <asp:Literal ID="ltTextRemindersYes" runat="server" />
    <asp:Literal ID="ltTextRemindersNo" runat="server" />
    <asp:Literal ID="ltEmailAddress" runat="server" />
    <asp:Literal ID="ltMayEmail" runat="server" />
    <asp:Literal ID="ltMayEmailYes" runat="server" />
    <asp:Literal ID="ltMayEmailNo" runat="server" />
    <asp:Literal ID="ltResideWithMost" runat="server" />
    <asp:Literal ID="ltResideWithParentsGuardians" runat="server" />
    <asp:Literal ID="ltResideWithFosterParent" runat="server" />
    <asp:Literal ID="ltResideWithOther" runat="server" />
    <asp:Literal ID="ltParentGuardianName" runat="server" />
    <asp:Literal ID="ltHomeLanguage" runat="server" />
    <asp:Literal ID="ltSecondaryHomeNote" runat="server" />
    <asp:Literal ID="ltParentGuardianNameSecondary" runat="server" />
    <asp:Literal ID="ltHomeLanguageSecondary" runat="server" />
    <asp:Literal ID="ltFosterParentName" runat="server" />
    <asp:Literal ID="ltFosterHomeLanguage" runat="server" />
    <asp:Literal ID="ltSocialWorkerNamePhone" runat="server" />
    <asp:Literal ID="ltSocialWorkerNameLabel" runat="server" />
    <asp:Literal ID="ltSocialWorkerPhoneLabel" runat="server" />
    <asp:Literal ID="ltSectionSiblings" runat="server" />
    <asp:Literal ID="ltSiblingsColName" runat="server" />
    <asp:Literal ID="ltSiblingsColAge" runat="server" />
    <asp:Literal ID="ltSiblingsColGrade" runat="server" />
    <asp:Literal ID="ltSiblingsColProblem" runat="server" />
    <asp:Literal ID="ltSiblingsColProblemHelp" runat="server" />
    <asp:Literal ID="ltSib1ProbNo" runat="server" />
    <asp:Literal ID="ltSib1ProbYes" runat="server" />
    <label for="sib1ProbDesc">sib1 Prob Desc</label> <input type="text" id="sib1ProbDesc" runat="server" /><br />
    <asp:Literal ID="ltSib2ProbNo" runat="server" />
    <asp:Literal ID="ltSib2ProbYes" runat="server" />
    <label for="sib2ProbDesc">sib2 Prob Desc</label> <input type="text" id="sib2ProbDesc" runat="server" /><br />
    <asp:Literal ID="ltSib3ProbNo" runat="server" />
    <asp:Literal ID="ltSib3ProbYes" runat="server" />
    <label for="sib3ProbDesc">sib3 Prob Desc</label> <input type="text" id="sib3ProbDesc" runat="server" /><br />
    <asp:Literal ID="ltSib4ProbNo" runat="server" />
    <asp:Literal ID="ltSib4ProbYes" runat="server" />
    <label for="sib4ProbDesc">sib4 Prob Desc</label> <input type="text" id="sib4ProbDesc" runat="server" /><br />
    <asp:Literal ID="ltSib5ProbNo" runat="server" />
    <asp:Literal ID="ltSib5ProbYes" runat="server" />
    <label for="sib5ProbDesc">sib5 Prob Desc</label> <input type="text" id="sib5ProbDesc" runat="server" /><br />
    <asp:Literal ID="ltSib6ProbNo" runat="server" />
    <asp:Literal ID="ltSib6ProbYes" runat="server" />
    <label for="sib6ProbDesc">sib6 Prob Desc</label> <input type="text" id="sib6ProbDesc" runat="server" /><br />
    <asp:Literal ID="ltFamilyDifficulties" runat="server" />
    <asp:Literal ID="ltFamDiffNo" runat="server" />
    <asp:Literal ID="ltFamDiffYes" runat="server" />
    <asp:Literal ID="ltIfYesDescribe_FamilyDifficulties" runat="server" />
    <asp:Literal ID="ltPlayWithOtherChildren" runat="server" />
    <asp:Literal ID="ltPlayOtherKidsNo" runat="server" />
    <asp:Literal ID="ltPlayOtherKidsYes" runat="server" />
    <asp:Literal ID="ltWhere" runat="server" />
    <asp:Literal ID="ltSectionMedicalInformation" runat="server" />
    <asp:Literal ID="ltFamilyDoctor" runat="server" />
    <asp:Literal ID="ltPediatrician" runat="server" />
    <asp:Literal ID="ltENT" runat="server" />
    <asp:Literal ID="ltOtherDoctor" runat="server" />
    <asp:Literal ID="ltSectionPrenatalBirth" runat="server" />
    <asp:Literal ID="ltPrenatalIntro" runat="server" />
    <asp:Literal ID="ltPrenatalMotherHealth" runat="server" />
    <asp:Literal ID="ltPrenatalMotherHealthNo" runat="server" />
    <asp:Literal ID="ltPrenatalMotherHealthYes" runat="server" />
    <asp:Literal ID="ltPrenatalLengthPregnancy" runat="server" />
    <asp:Literal ID="ltPregLengthNo" runat="server" />
    <asp:Literal ID="ltPregLengthYes" runat="server" />
    <asp:Literal ID="ltPrenatalDelivery" runat="server" />
    <asp:Literal ID="ltDeliveryNo" runat="server" />
    <asp:Literal ID="ltDeliveryYes" runat="server" />
    <asp:Literal ID="ltPrenatalHealthAfterBirth" runat="server" />
    <asp:Literal ID="ltHealthAfterBirthNo" runat="server" />
    <asp:Literal ID="ltHealthAfterBirthYes" runat="server" />
    <asp:Literal ID="ltPrenatalBirthWeight" runat="server" />
    <asp:Literal ID="ltBirthWeightNo" runat="server" />
    <asp:Literal ID="ltBirthWeightYes" runat="server" />
    <asp:Literal ID="ltPrenatalFeedingAfterBirth" runat="server" />
    <asp:Literal ID="ltFeedingAfterBirthNo" runat="server" />
    <asp:Literal ID="ltFeedingAfterBirthYes" runat="server" />
    <asp:Literal ID="ltPrenatalNICU" runat="server" />
    <asp:Literal ID="ltNICUNo" runat="server" />
    <asp:Literal ID="ltNICUYes" runat="server" />
    <asp:Literal ID="ltSectionDiagnoses" runat="server" />
    <asp:Literal ID="ltDxADD_ADHD" runat="server" />
    <asp:Literal ID="ltDxDownSyndrome" runat="server" />
    <asp:Literal ID="ltDxCerebralPalsy" runat="server" />
    <asp:Literal ID="ltDxCleftPalate" runat="server" />
    <asp:Literal ID="ltDxHearingImpairment" runat="server" />
    <asp:Literal ID="ltDxAllergies" runat="server" />
    <label for="txtAllergiesTypes">Allergies Types</label> <input type="text" id="txtAllergiesTypes" runat="server" /><br />
    <asp:Literal ID="ltDxMeningitis" runat="server" />
    <asp:Literal ID="ltDxSeizureActivity" runat="server" />
    <asp:Literal ID="ltDxHeadInjury" runat="server" />
    <asp:Literal ID="ltDxImpairedVision" runat="server" />
    <asp:Literal ID="ltDxDevelopmentalDelays" runat="server" />
    <asp:Literal ID="ltDxRegularEarInfections" runat="server" />
    <asp:Literal ID="ltDxOtherDiagnosis" runat="server" />
    <label for="txtOtherDiagnosis">Other Diagnosis</label> <input type="text" id="txtOtherDiagnosis" runat="server" /><br />
    <asp:Literal ID="ltAutismConcerns" runat="server" />
    <asp:Literal ID="ltAutismConcernsNo" runat="server" />
    <asp:Literal ID="ltAutismConcernsYes" runat="server" />
    <asp:Literal ID="ltIllnessesHealthConcerns" runat="server" />
    <asp:Literal ID="ltHearingTest" runat="server" />
    <asp:Literal ID="ltHearingTestNo" runat="server" />
    <asp:Literal ID="ltHearingTestYes" runat="server" />
    <asp:Literal ID="ltHearingTestWhenResults" runat="server" />
    <asp:Literal ID="ltServicesIntro" runat="server" />
    <asp:Literal ID="ltSvcDaycare" runat="server" />
    <asp:Literal ID="ltSvcSLP_OT_PT_Psych_Aud" runat="server" />
    <asp:Literal ID="ltSvcAgencies" runat="server" />
    <asp:Literal ID="ltSvcEarlyLanguage" runat="server" />
    <asp:Literal ID="ltSvcAnotherHospital" runat="server" />
    <asp:Literal ID="ltSvcVIVA" runat="server" />
    <asp:Literal ID="ltConcernsIntro" runat="server" />
    <asp:Literal ID="ltConcernHearing" runat="server" />
    <asp:Literal ID="ltConcernChewingSwallowing" runat="server" />
    <asp:Literal ID="ltConcernToiletTraining" runat="server" />
    <asp:Literal ID="ltConcernDrooling" runat="server" />
    <asp:Literal ID="ltConcernHighActivity" runat="server" />
    <asp:Literal ID="ltConcernLowActivity" runat="server" />
    <asp:Literal ID="ltConcernShyness" runat="server" />
    <asp:Literal ID="ltConcernSocializing" runat="server" />
    <asp:Literal ID="ltConcernShortAttentionSpan" runat="server" />
    <asp:Literal ID="ltConcernTemperTantrums" runat="server" />
    <asp:Literal ID="ltConcernBalanceCoord" runat="server" />
    <asp:Literal ID="ltAgeStartedIntro" runat="server" />
    <asp:Literal ID="ltAgeStartedSitting" runat="server" />
    <asp:Literal ID="ltAgeStartedWalking" runat="server" />
    <asp:Literal ID="ltSectionSpeechLanguageHistory" runat="server" />
    <asp:Literal ID="ltBabble" runat="server" />
    <asp:Literal ID="ltBabbleNo" runat="server" />
    <asp:Literal ID="ltBabbleYes" runat="server" />
    <asp:Literal ID="ltWordCountQuestion" runat="server" />
    <asp:Literal ID="ltWordCountExplainer" runat="server" />
    <asp:Literal ID="ltWordCount0to20" runat="server" />
    <asp:Literal ID="ltWordCount20to50" runat="server" />
    <asp:Literal ID="ltWordCount50to100" runat="server" />
    <asp:Literal ID="ltWordCountOver100" runat="server" />
    <asp:Literal ID="ltSentenceExamples" runat="server" />
    <asp:Literal ID="ltSentenceExamplesExplainer" runat="server" />
    <asp:Literal ID="ltSpeechLangConcerns" runat="server" />
    <asp:Literal ID="ltQuestionsForSLP" runat="server" />
    <label for="txtQuestionsForSLP">Questions For SLP</label> <textarea id="txtQuestionsForSLP" runat="server"></textarea><br />
    <asp:Literal ID="ltStrengths" runat="server" />
    <asp:Literal ID="ltGoalsForTherapy" runat="server" />
    <asp:Literal ID="ltStatement" runat="server" />
    <asp:Literal ID="ltNoDifficultiesStatement" runat="server" />
    <asp:Literal ID="ltSignature" runat="server" />
    <asp:Literal ID="ltDate" runat="server" />
    <asp:Literal ID="Literal312" runat="server" />
    <asp:Label ID="lblResult" runat="server" />
    <div id="divSaveAndSubmit" runat="server">
      <asp:Button ID="btnSaveDraft" runat="server" Text="Save draft" OnClientClick="return soSave(true);" OnClick="btnSubmit_Click" />
      <asp:Button ID="btnSubmitFinal" runat="server" Text="Submit" OnClientClick="return soSave(false);" OnClick="btnSubmit_Click" />
    </div>
    <h2>Answers</h2>
    <div id="soAnswers">
      <p><label for="f_RelationToChild">Relation To Child</label> <input type="text" id="f_RelationToChild" data-f="RelationToChild" /></p>
      <p><label for="f_LangSpokenToChild">Lang Spoken To Child</label> <input type="text" id="f_LangSpokenToChild" data-f="LangSpokenToChild" /></p>
      <p><label for="f_ChildStrongestLang">Child Strongest Lang</label> <input type="text" id="f_ChildStrongestLang" data-f="ChildStrongestLang" /></p>
      <p><label for="f_ChildNameFirst">Child Name First</label> <input type="text" id="f_ChildNameFirst" data-f="ChildNameFirst" /></p>
      <p><label for="f_ChildNameLast">Child Name Last</label> <input type="text" id="f_ChildNameLast" data-f="ChildNameLast" /></p>
      <p><label for="f_DOB">DOB</label> <input type="text" id="f_DOB" data-f="DOB" /></p>
      <p><label for="f_Gender">Gender</label> <input type="text" id="f_Gender" data-f="Gender" /></p>
      <p><label for="f_MedicareNumber">Medicare Number</label> <input type="text" id="f_MedicareNumber" data-f="MedicareNumber" /></p>
      <p><label for="f_Address">Address</label> <input type="text" id="f_Address" data-f="Address" /></p>
      <p><label for="f_PhoneHome">Phone Home</label> <input type="text" id="f_PhoneHome" data-f="PhoneHome" /></p>
      <p><label for="f_PhoneCell">Phone Cell</label> <input type="text" id="f_PhoneCell" data-f="PhoneCell" /></p>
      <p><label for="f_PhoneWork">Phone Work</label> <input type="text" id="f_PhoneWork" data-f="PhoneWork" /></p>
      <p><label for="f_MayLeaveMessage">May Leave Message</label> <select id="f_MayLeaveMessage" data-f="MayLeaveMessage" data-t="nb"><option value=""></option><option value="true">Yes</option><option value="false">No</option></select></p>
      <p><label for="f_MayEmail">May Email</label> <select id="f_MayEmail" data-f="MayEmail" data-t="nb"><option value=""></option><option value="true">Yes</option><option value="false">No</option></select></p>
      <p><label for="f_WantsTextReminders">Wants Text Reminders</label> <select id="f_WantsTextReminders" data-f="WantsTextReminders" data-t="nb"><option value=""></option><option value="true">Yes</option><option value="false">No</option></select></p>
      <p><label for="f_EmailAddress">Email Address</label> <input type="text" id="f_EmailAddress" data-f="EmailAddress" /></p>
      <p><input type="checkbox" id="f_ResideParentsGuardians" data-f="ResideParentsGuardians" data-t="b" /> <label for="f_ResideParentsGuardians">Reside Parents Guardians</label></p>
      <p><input type="checkbox" id="f_ResideFosterParent" data-f="ResideFosterParent" data-t="b" /> <label for="f_ResideFosterParent">Reside Foster Parent</label></p>
      <p><input type="checkbox" id="f_ResideOther" data-f="ResideOther" data-t="b" /> <label for="f_ResideOther">Reside Other</label></p>
      <p><label for="f_ParentGuardianName1">Parent Guardian Name1</label> <input type="text" id="f_ParentGuardianName1" data-f="ParentGuardianName1" /></p>
      <p><label for="f_HomeLang1">Home Lang1</label> <input type="text" id="f_HomeLang1" data-f="HomeLang1" /></p>
      <p><label for="f_ParentGuardianName2">Parent Guardian Name2</label> <input type="text" id="f_ParentGuardianName2" data-f="ParentGuardianName2" /></p>
      <p><label for="f_HomeLang2">Home Lang2</label> <input type="text" id="f_HomeLang2" data-f="HomeLang2" /></p>
      <p><label for="f_FosterParentName">Foster Parent Name</label> <input type="text" id="f_FosterParentName" data-f="FosterParentName" /></p>
      <p><label for="f_FosterHomeLang">Foster Home Lang</label> <input type="text" id="f_FosterHomeLang" data-f="FosterHomeLang" /></p>
      <p><label for="f_SocialWorkerName">Social Worker Name</label> <input type="text" id="f_SocialWorkerName" data-f="SocialWorkerName" /></p>
      <p><label for="f_SocialWorkerPhone">Social Worker Phone</label> <input type="text" id="f_SocialWorkerPhone" data-f="SocialWorkerPhone" /></p>
      <p><label for="f_Sibling1Name">Sibling1 Name</label> <input type="text" id="f_Sibling1Name" data-f="Sibling1Name" /></p>
      <p><label for="f_Sibling1Age">Sibling1 Age</label> <input type="text" id="f_Sibling1Age" data-f="Sibling1Age" /></p>
      <p><label for="f_Sibling1Grade">Sibling1 Grade</label> <input type="text" id="f_Sibling1Grade" data-f="Sibling1Grade" /></p>
      <p><label for="f_Sibling1HasProblem">Sibling1 Has Problem</label> <select id="f_Sibling1HasProblem" data-f="Sibling1HasProblem" data-t="nb"><option value=""></option><option value="true">Yes</option><option value="false">No</option></select></p>
      <p><label for="f_Sibling1ProblemDesc">Sibling1 Problem Desc</label> <input type="text" id="f_Sibling1ProblemDesc" data-f="Sibling1ProblemDesc" /></p>
      <p><label for="f_Sibling2Name">Sibling2 Name</label> <input type="text" id="f_Sibling2Name" data-f="Sibling2Name" /></p>
      <p><label for="f_Sibling2Age">Sibling2 Age</label> <input type="text" id="f_Sibling2Age" data-f="Sibling2Age" /></p>
      <p><label for="f_Sibling2Grade">Sibling2 Grade</label> <input type="text" id="f_Sibling2Grade" data-f="Sibling2Grade" /></p>
      <p><label for="f_Sibling2HasProblem">Sibling2 Has Problem</label> <select id="f_Sibling2HasProblem" data-f="Sibling2HasProblem" data-t="nb"><option value=""></option><option value="true">Yes</option><option value="false">No</option></select></p>
      <p><label for="f_Sibling2ProblemDesc">Sibling2 Problem Desc</label> <input type="text" id="f_Sibling2ProblemDesc" data-f="Sibling2ProblemDesc" /></p>
      <p><label for="f_Sibling3Name">Sibling3 Name</label> <input type="text" id="f_Sibling3Name" data-f="Sibling3Name" /></p>
      <p><label for="f_Sibling3Age">Sibling3 Age</label> <input type="text" id="f_Sibling3Age" data-f="Sibling3Age" /></p>
      <p><label for="f_Sibling3Grade">Sibling3 Grade</label> <input type="text" id="f_Sibling3Grade" data-f="Sibling3Grade" /></p>
      <p><label for="f_Sibling3HasProblem">Sibling3 Has Problem</label> <select id="f_Sibling3HasProblem" data-f="Sibling3HasProblem" data-t="nb"><option value=""></option><option value="true">Yes</option><option value="false">No</option></select></p>
      <p><label for="f_Sibling3ProblemDesc">Sibling3 Problem Desc</label> <input type="text" id="f_Sibling3ProblemDesc" data-f="Sibling3ProblemDesc" /></p>
      <p><label for="f_Sibling4Name">Sibling4 Name</label> <input type="text" id="f_Sibling4Name" data-f="Sibling4Name" /></p>
      <p><label for="f_Sibling4Age">Sibling4 Age</label> <input type="text" id="f_Sibling4Age" data-f="Sibling4Age" /></p>
      <p><label for="f_Sibling4Grade">Sibling4 Grade</label> <input type="text" id="f_Sibling4Grade" data-f="Sibling4Grade" /></p>
      <p><label for="f_Sibling4HasProblem">Sibling4 Has Problem</label> <select id="f_Sibling4HasProblem" data-f="Sibling4HasProblem" data-t="nb"><option value=""></option><option value="true">Yes</option><option value="false">No</option></select></p>
      <p><label for="f_Sibling4ProblemDesc">Sibling4 Problem Desc</label> <input type="text" id="f_Sibling4ProblemDesc" data-f="Sibling4ProblemDesc" /></p>
      <p><label for="f_Sibling5Name">Sibling5 Name</label> <input type="text" id="f_Sibling5Name" data-f="Sibling5Name" /></p>
      <p><label for="f_Sibling5Age">Sibling5 Age</label> <input type="text" id="f_Sibling5Age" data-f="Sibling5Age" /></p>
      <p><label for="f_Sibling5Grade">Sibling5 Grade</label> <input type="text" id="f_Sibling5Grade" data-f="Sibling5Grade" /></p>
      <p><label for="f_Sibling5HasProblem">Sibling5 Has Problem</label> <select id="f_Sibling5HasProblem" data-f="Sibling5HasProblem" data-t="nb"><option value=""></option><option value="true">Yes</option><option value="false">No</option></select></p>
      <p><label for="f_Sibling5ProblemDesc">Sibling5 Problem Desc</label> <input type="text" id="f_Sibling5ProblemDesc" data-f="Sibling5ProblemDesc" /></p>
      <p><label for="f_Sibling6Name">Sibling6 Name</label> <input type="text" id="f_Sibling6Name" data-f="Sibling6Name" /></p>
      <p><label for="f_Sibling6Age">Sibling6 Age</label> <input type="text" id="f_Sibling6Age" data-f="Sibling6Age" /></p>
      <p><label for="f_Sibling6Grade">Sibling6 Grade</label> <input type="text" id="f_Sibling6Grade" data-f="Sibling6Grade" /></p>
      <p><label for="f_Sibling6HasProblem">Sibling6 Has Problem</label> <select id="f_Sibling6HasProblem" data-f="Sibling6HasProblem" data-t="nb"><option value=""></option><option value="true">Yes</option><option value="false">No</option></select></p>
      <p><label for="f_Sibling6ProblemDesc">Sibling6 Problem Desc</label> <input type="text" id="f_Sibling6ProblemDesc" data-f="Sibling6ProblemDesc" /></p>
      <p><label for="f_FamilyMembersHadDifficulties">Family Members Had Difficulties</label> <select id="f_FamilyMembersHadDifficulties" data-f="FamilyMembersHadDifficulties" data-t="nb"><option value=""></option><option value="true">Yes</option><option value="false">No</option></select></p>
      <p><label for="f_FamilyMembersDifficultiesDesc">Family Members Difficulties Desc</label> <input type="text" id="f_FamilyMembersDifficultiesDesc" data-f="FamilyMembersDifficultiesDesc" /></p>
      <p><label for="f_PlaysWithOtherChildren">Plays With Other Children</label> <select id="f_PlaysWithOtherChildren" data-f="PlaysWithOtherChildren" data-t="nb"><option value=""></option><option value="true">Yes</option><option value="false">No</option></select></p>
      <p><label for="f_PlaysWithOtherChildrenWhere">Plays With Other Children Where</label> <input type="text" id="f_PlaysWithOtherChildrenWhere" data-f="PlaysWithOtherChildrenWhere" /></p>
      <p><label for="f_FamilyDoctor">Family Doctor</label> <input type="text" id="f_FamilyDoctor" data-f="FamilyDoctor" /></p>
      <p><label for="f_Pediatrician">Pediatrician</label> <input type="text" id="f_Pediatrician" data-f="Pediatrician" /></p>
      <p><label for="f_ENT">ENT</label> <input type="text" id="f_ENT" data-f="ENT" /></p>
      <p><label for="f_OtherDoctor">Other Doctor</label> <input type="text" id="f_OtherDoctor" data-f="OtherDoctor" /></p>
      <p><label for="f_MotherHealthConcern">Mother Health Concern</label> <select id="f_MotherHealthConcern" data-f="MotherHealthConcern" data-t="nb"><option value=""></option><option value="true">Yes</option><option value="false">No</option></select></p>
      <p><label for="f_MotherHealthConcernDesc">Mother Health Concern Desc</label> <input type="text" id="f_MotherHealthConcernDesc" data-f="MotherHealthConcernDesc" /></p>
      <p><label for="f_PregnancyLengthConcern">Pregnancy Length Concern</label> <select id="f_PregnancyLengthConcern" data-f="PregnancyLengthConcern" data-t="nb"><option value=""></option><option value="true">Yes</option><option value="false">No</option></select></p>
      <p><label for="f_PregnancyLengthConcernDesc">Pregnancy Length Concern Desc</label> <input type="text" id="f_PregnancyLengthConcernDesc" data-f="PregnancyLengthConcernDesc" /></p>
      <p><label for="f_DeliveryConcern">Delivery Concern</label> <select id="f_DeliveryConcern" data-f="DeliveryConcern" data-t="nb"><option value=""></option><option value="true">Yes</option><option value="false">No</option></select></p>
      <p><label for="f_DeliveryConcernDesc">Delivery Concern Desc</label> <input type="text" id="f_DeliveryConcernDesc" data-f="DeliveryConcernDesc" /></p>
      <p><label for="f_HealthAfterBirthConcern">Health After Birth Concern</label> <select id="f_HealthAfterBirthConcern" data-f="HealthAfterBirthConcern" data-t="nb"><option value=""></option><option value="true">Yes</option><option value="false">No</option></select></p>
      <p><label for="f_HealthAfterBirthConcernDesc">Health After Birth Concern Desc</label> <input type="text" id="f_HealthAfterBirthConcernDesc" data-f="HealthAfterBirthConcernDesc" /></p>
      <p><label for="f_BirthWeightConcern">Birth Weight Concern</label> <select id="f_BirthWeightConcern" data-f="BirthWeightConcern" data-t="nb"><option value=""></option><option value="true">Yes</option><option value="false">No</option></select></p>
      <p><label for="f_BirthWeightConcernDesc">Birth Weight Concern Desc</label> <input type="text" id="f_BirthWeightConcernDesc" data-f="BirthWeightConcernDesc" /></p>
      <p><label for="f_FeedingAfterBirthConcern">Feeding After Birth Concern</label> <select id="f_FeedingAfterBirthConcern" data-f="FeedingAfterBirthConcern" data-t="nb"><option value=""></option><option value="true">Yes</option><option value="false">No</option></select></p>
      <p><label for="f_FeedingAfterBirthConcernDesc">Feeding After Birth Concern Desc</label> <input type="text" id="f_FeedingAfterBirthConcernDesc" data-f="FeedingAfterBirthConcernDesc" /></p>
      <p><label for="f_NICUConcern">NICUConcern</label> <select id="f_NICUConcern" data-f="NICUConcern" data-t="nb"><option value=""></option><option value="true">Yes</option><option value="false">No</option></select></p>
      <p><label for="f_NICUConcernDesc">NICUConcern Desc</label> <input type="text" id="f_NICUConcernDesc" data-f="NICUConcernDesc" /></p>
      <p><input type="checkbox" id="f_HasADD_ADHD" data-f="HasADD_ADHD" data-t="b" /> <label for="f_HasADD_ADHD">Has ADD ADHD</label></p>
      <p><input type="checkbox" id="f_HasDownSyndrome" data-f="HasDownSyndrome" data-t="b" /> <label for="f_HasDownSyndrome">Has Down Syndrome</label></p>
      <p><input type="checkbox" id="f_HasCerebralPalsy" data-f="HasCerebralPalsy" data-t="b" /> <label for="f_HasCerebralPalsy">Has Cerebral Palsy</label></p>
      <p><input type="checkbox" id="f_HasCleftPalate" data-f="HasCleftPalate" data-t="b" /> <label for="f_HasCleftPalate">Has Cleft Palate</label></p>
      <p><input type="checkbox" id="f_HasHearingImpairment" data-f="HasHearingImpairment" data-t="b" /> <label for="f_HasHearingImpairment">Has Hearing Impairment</label></p>
      <p><input type="checkbox" id="f_HasAllergies" data-f="HasAllergies" data-t="b" /> <label for="f_HasAllergies">Has Allergies</label></p>
      <p><label for="f_AllergyTypes">Allergy Types</label> <input type="text" id="f_AllergyTypes" data-f="AllergyTypes" /></p>
      <p><input type="checkbox" id="f_HasMeningitis" data-f="HasMeningitis" data-t="b" /> <label for="f_HasMeningitis">Has Meningitis</label></p>
      <p><input type="checkbox" id="f_HasSeizureActivity" data-f="HasSeizureActivity" data-t="b" /> <label for="f_HasSeizureActivity">Has Seizure Activity</label></p>
      <p><input type="checkbox" id="f_HasHeadInjury" data-f="HasHeadInjury" data-t="b" /> <label for="f_HasHeadInjury">Has Head Injury</label></p>
      <p><input type="checkbox" id="f_HasImpairedVision" data-f="HasImpairedVision" data-t="b" /> <label for="f_HasImpairedVision">Has Impaired Vision</label></p>
      <p><input type="checkbox" id="f_HasDevelopmentalDelays" data-f="HasDevelopmentalDelays" data-t="b" /> <label for="f_HasDevelopmentalDelays">Has Developmental Delays</label></p>
      <p><input type="checkbox" id="f_HasRegularEarInfections" data-f="HasRegularEarInfections" data-t="b" /> <label for="f_HasRegularEarInfections">Has Regular Ear Infections</label></p>
      <p><input type="checkbox" id="f_HasOtherDiagnosis" data-f="HasOtherDiagnosis" data-t="b" /> <label for="f_HasOtherDiagnosis">Has Other Diagnosis</label></p>
      <p><label for="f_OtherDiagnosisText">Other Diagnosis Text</label> <input type="text" id="f_OtherDiagnosisText" data-f="OtherDiagnosisText" /></p>
      <p><label for="f_AutismConcerns">Autism Concerns</label> <select id="f_AutismConcerns" data-f="AutismConcerns" data-t="nb"><option value=""></option><option value="true">Yes</option><option value="false">No</option></select></p>
      <p><label for="f_IllnessesOrHealthConcerns">Illnesses Or Health Concerns</label> <input type="text" id="f_IllnessesOrHealthConcerns" data-f="IllnessesOrHealthConcerns" /></p>
      <p><label for="f_HadHearingTest">Had Hearing Test</label> <select id="f_HadHearingTest" data-f="HadHearingTest" data-t="nb"><option value=""></option><option value="true">Yes</option><option value="false">No</option></select></p>
      <p><label for="f_HearingTestWhenResults">Hearing Test When Results</label> <input type="text" id="f_HearingTestWhenResults" data-f="HearingTestWhenResults" /></p>
      <p><input type="checkbox" id="f_Service_Daycare" data-f="Service_Daycare" data-t="b" /> <label for="f_Service_Daycare">Service Daycare</label></p>
      <p><input type="checkbox" id="f_Service_Therapists" data-f="Service_Therapists" data-t="b" /> <label for="f_Service_Therapists">Service Therapists</label></p>
      <p><input type="checkbox" id="f_Service_Agencies" data-f="Service_Agencies" data-t="b" /> <label for="f_Service_Agencies">Service Agencies</label></p>
      <p><input type="checkbox" id="f_Service_EarlyLanguage" data-f="Service_EarlyLanguage" data-t="b" /> <label for="f_Service_EarlyLanguage">Service Early Language</label></p>
      <p><input type="checkbox" id="f_Service_AnotherHospital" data-f="Service_AnotherHospital" data-t="b" /> <label for="f_Service_AnotherHospital">Service Another Hospital</label></p>
      <p><input type="checkbox" id="f_Service_VIVA" data-f="Service_VIVA" data-t="b" /> <label for="f_Service_VIVA">Service VIVA</label></p>
      <p><label for="f_ServiceNames">Service Names</label> <input type="text" id="f_ServiceNames" data-f="ServiceNames" /></p>
      <p><input type="checkbox" id="f_Concern_Hearing" data-f="Concern_Hearing" data-t="b" /> <label for="f_Concern_Hearing">Concern Hearing</label></p>
      <p><input type="checkbox" id="f_Concern_ChewingSwallowing" data-f="Concern_ChewingSwallowing" data-t="b" /> <label for="f_Concern_ChewingSwallowing">Concern Chewing Swallowing</label></p>
      <p><input type="checkbox" id="f_Concern_ToiletTraining" data-f="Concern_ToiletTraining" data-t="b" /> <label for="f_Concern_ToiletTraining">Concern Toilet Training</label></p>
      <p><input type="checkbox" id="f_Concern_Drooling" data-f="Concern_Drooling" data-t="b" /> <label for="f_Concern_Drooling">Concern Drooling</label></p>
      <p><input type="checkbox" id="f_Concern_HighActivity" data-f="Concern_HighActivity" data-t="b" /> <label for="f_Concern_HighActivity">Concern High Activity</label></p>
      <p><input type="checkbox" id="f_Concern_LowActivity" data-f="Concern_LowActivity" data-t="b" /> <label for="f_Concern_LowActivity">Concern Low Activity</label></p>
      <p><input type="checkbox" id="f_Concern_Shyness" data-f="Concern_Shyness" data-t="b" /> <label for="f_Concern_Shyness">Concern Shyness</label></p>
      <p><input type="checkbox" id="f_Concern_Socializing" data-f="Concern_Socializing" data-t="b" /> <label for="f_Concern_Socializing">Concern Socializing</label></p>
      <p><input type="checkbox" id="f_Concern_ShortAttentionSpan" data-f="Concern_ShortAttentionSpan" data-t="b" /> <label for="f_Concern_ShortAttentionSpan">Concern Short Attention Span</label></p>
      <p><input type="checkbox" id="f_Concern_TemperTantrums" data-f="Concern_TemperTantrums" data-t="b" /> <label for="f_Concern_TemperTantrums">Concern Temper Tantrums</label></p>
      <p><input type="checkbox" id="f_Concern_BalanceCoordination" data-f="Concern_BalanceCoordination" data-t="b" /> <label for="f_Concern_BalanceCoordination">Concern Balance Coordination</label></p>
      <p><label for="f_AgeStartedSitting">Age Started Sitting</label> <input type="text" id="f_AgeStartedSitting" data-f="AgeStartedSitting" /></p>
      <p><label for="f_AgeStartedWalking">Age Started Walking</label> <input type="text" id="f_AgeStartedWalking" data-f="AgeStartedWalking" /></p>
      <p><label for="f_BabbleAsInfant">Babble As Infant</label> <select id="f_BabbleAsInfant" data-f="BabbleAsInfant" data-t="nb"><option value=""></option><option value="true">Yes</option><option value="false">No</option></select></p>
      <p><label for="f_WordCountRange">Word Count Range</label> <input type="text" id="f_WordCountRange" data-f="WordCountRange" /></p>
      <p><label for="f_SentenceExampleA">Sentence Example A</label> <input type="text" id="f_SentenceExampleA" data-f="SentenceExampleA" /></p>
      <p><label for="f_SentenceExampleB">Sentence Example B</label> <input type="text" id="f_SentenceExampleB" data-f="SentenceExampleB" /></p>
      <p><label for="f_SentenceExampleC">Sentence Example C</label> <input type="text" id="f_SentenceExampleC" data-f="SentenceExampleC" /></p>
      <p><label for="f_SpeechLanguageConcerns">Speech Language Concerns</label> <input type="text" id="f_SpeechLanguageConcerns" data-f="SpeechLanguageConcerns" /></p>
      <p><label for="f_QuestionsForSLP">Questions For SLP</label> <input type="text" id="f_QuestionsForSLP" data-f="QuestionsForSLP" /></p>
      <p><label for="f_ChildStrength1">Child Strength1</label> <input type="text" id="f_ChildStrength1" data-f="ChildStrength1" /></p>
      <p><label for="f_ChildStrength2">Child Strength2</label> <input type="text" id="f_ChildStrength2" data-f="ChildStrength2" /></p>
      <p><label for="f_TherapyGoal1">Therapy Goal1</label> <input type="text" id="f_TherapyGoal1" data-f="TherapyGoal1" /></p>
      <p><label for="f_TherapyGoal2">Therapy Goal2</label> <input type="text" id="f_TherapyGoal2" data-f="TherapyGoal2" /></p>
      <p><input type="checkbox" id="f_NoDifficultiesStatement" data-f="NoDifficultiesStatement" data-t="b" /> <label for="f_NoDifficultiesStatement">No Difficulties Statement</label></p>
      <p><label for="f_Signature">Signature</label> <input type="text" id="f_Signature" data-f="Signature" /></p>
      <p><label for="f_SignatureDate">Signature Date</label> <input type="text" id="f_SignatureDate" data-f="SignatureDate" /></p>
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
        var res = soWM('SaveBiSpeechQ', { request: r });
        if (res == null) return false;
        document.getElementById('<%= hfId.ClientID %>').value = res.d;
        return true;
      }
      (function () {
        var id = soVal('<%= hfId.ClientID %>');
        if (id <= 0) return;
        var res = soWM('LoadBiSpeechQ', { request: { Id: id, PatientID: soVal('<%= hfPatientID.ClientID %>') } });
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


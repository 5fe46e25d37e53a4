<%@ Page Language="C#" Inherits="SecondOpinion.forms.PreOPQuestionnaireForm" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Pre-Op Questionnaire</title></head>
<body>
  <form id="Form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="false" />
    <h1>Pre-Op Questionnaire</h1>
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
    <asp:HiddenField ID="hfIsPatientUserOpening" runat="server" />
    <input type="hidden" id="hidIsEditing" runat="server" />
    <asp:HiddenField ID="hfDateFormat" runat="server" />
    <asp:HiddenField ID="hidCanCustomize" runat="server" />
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
    <div id="divTopBarSummary" runat="server">
    </div>
    <div id="divTopBarPrint" runat="server">
      <asp:Literal ID="Literal310" runat="server" />
    </div>
    <span id="ddlLanguages" runat="server"></span>
    <label for="txtPatientName">Patient Name</label> <input type="text" id="txtPatientName" runat="server" /><br />
    <label for="txtPatientDOB">Patient DOB</label> <input type="text" id="txtPatientDOB" runat="server" /><br />
    <label for="txtMedicareNumber">Medicare Number</label> <input type="text" id="txtMedicareNumber" runat="server" /><br />
    <label for="txtHospitalIdentificationNumber">Hospital Identification Number</label> <input type="text" id="txtHospitalIdentificationNumber" runat="server" /><br />
    <label for="txtDateCreated">Date Created</label> <input type="text" id="txtDateCreated" runat="server" /><br />
    <input type="radio" id="rbQCompletedByPatient" name="rbQCompletedBy" runat="server" /><label for="rbQCompletedByPatient">QCompleted By Patient</label><br />
    <input type="radio" id="rbQCompletedByPartner" name="rbQCompletedBy" runat="server" /><label for="rbQCompletedByPartner">QCompleted By Partner</label><br />
    <label for="txtQCompletedByPartnerName">QCompleted By Partner Name</label> <textarea id="txtQCompletedByPartnerName" runat="server"></textarea><br />
    <input type="radio" id="rbQCompletedByOther" name="rbQCompletedBy" runat="server" /><label for="rbQCompletedByOther">QCompleted By Other</label><br />
    <label for="txtQCompletedByOtherDetails">QCompleted By Other Details</label> <textarea id="txtQCompletedByOtherDetails" runat="server"></textarea><br />
    <input type="radio" id="rbHavePrimaryCareProviderYes" name="rbHavePrimaryCareProvider" runat="server" /><label for="rbHavePrimaryCareProviderYes">Have Primary Care Provider Yes</label><br />
    <label for="txtSurgicalConsultationPrimaryProvider">Surgical Consultation Primary Provider</label> <input type="text" id="txtSurgicalConsultationPrimaryProvider" runat="server" /><br />
    <input type="radio" id="rbHavePrimaryCareProviderNo" name="rbHavePrimaryCareProvider" runat="server" /><label for="rbHavePrimaryCareProviderNo">Have Primary Care Provider No</label><br />
    <input type="radio" id="rbPrivateHealthInsuranceYes" name="rbPrivateHealthInsurance" runat="server" /><label for="rbPrivateHealthInsuranceYes">Private Health Insurance Yes</label><br />
    <label for="txtPrivateHealthInsurance">Private Health Insurance</label> <input type="text" id="txtPrivateHealthInsurance" runat="server" /><br />
    <input type="radio" id="rbPrivateHealthInsuranceNo" name="rbPrivateHealthInsurance" runat="server" /><label for="rbPrivateHealthInsuranceNo">Private Health Insurance No</label><br />
    <label for="txtSurgicalConsultationDate">Surgical Consultation Date</label> <input type="text" id="txtSurgicalConsultationDate" runat="server" /><br />
    <label for="txtSurgicalConsultationSurgeon">Surgical Consultation Surgeon</label> <input type="text" id="txtSurgicalConsultationSurgeon" runat="server" /><br />
    <label for="txtPlannedSurgeryDate">Planned Surgery Date</label> <input type="text" id="txtPlannedSurgeryDate" runat="server" /><br />
    <input type="checkbox" id="cbSurgeryPlannedLefJointReplacement" runat="server" /><label for="cbSurgeryPlannedLefJointReplacement">Surgery Planned Lef Joint Replacement</label><br />
    <input type="checkbox" id="cbSurgeryPlannedRightJointReplacement" runat="server" /><label for="cbSurgeryPlannedRightJointReplacement">Surgery Planned Right Joint Replacement</label><br />
    <input type="checkbox" id="cbSurgeryPlannedTotalHipReplacement" runat="server" /><label for="cbSurgeryPlannedTotalHipReplacement">Surgery Planned Total Hip Replacement</label><br />
    <input type="radio" id="rbSurgeryPlannedTHRALateral" name="rbSurgeryPlannedTHRA" runat="server" /><label for="rbSurgeryPlannedTHRALateral">Surgery Planned THRALateral</label><br />
    <input type="radio" id="rbSurgeryPlannedTHRAPosterior" name="rbSurgeryPlannedTHRA" runat="server" /><label for="rbSurgeryPlannedTHRAPosterior">Surgery Planned THRAPosterior</label><br />
    <input type="radio" id="rbSurgeryPlannedTHRAAnterior" name="rbSurgeryPlannedTHRA" runat="server" /><label for="rbSurgeryPlannedTHRAAnterior">Surgery Planned THRAAnterior</label><br />
    <input type="radio" id="rbSurgeryPlannedTHRAUnknown" name="rbSurgeryPlannedTHRA" runat="server" /><label for="rbSurgeryPlannedTHRAUnknown">Surgery Planned THRAUnknown</label><br />
    <input type="checkbox" id="cbSurgeryPlannedRevisionOfTHR" runat="server" /><label for="cbSurgeryPlannedRevisionOfTHR">Surgery Planned Revision Of THR</label><br />
    <label for="txtSurgeryPlannedDateOfPreviousTHRSurgery">Surgery Planned Date Of Previous THRSurgery</label> <input type="text" id="txtSurgeryPlannedDateOfPreviousTHRSurgery" runat="server" /><br />
    <input type="checkbox" id="cbSurgeryPlannedTotalKneeReplacement" runat="server" /><label for="cbSurgeryPlannedTotalKneeReplacement">Surgery Planned Total Knee Replacement</label><br />
    <input type="checkbox" id="cbSurgeryPlannedRevisionOfRKR" runat="server" /><label for="cbSurgeryPlannedRevisionOfRKR">Surgery Planned Revision Of RKR</label><br />
    <label for="txtSurgeryPlannedDateOfPreviousTKRSurgery">Surgery Planned Date Of Previous TKRSurgery</label> <input type="text" id="txtSurgeryPlannedDateOfPreviousTKRSurgery" runat="server" /><br />
    <input type="checkbox" id="cbGenHealthPrevOthoSurgery" runat="server" /><label for="cbGenHealthPrevOthoSurgery">Gen Health Prev Otho Surgery</label><br />
    <label for="txtGenHealthPrevOrthoSurgeryDetails">Gen Health Prev Ortho Surgery Details</label> <textarea id="txtGenHealthPrevOrthoSurgeryDetails" runat="server"></textarea><br />
    <input type="checkbox" id="cbGenHealthRheumOrOsteroInJoints" runat="server" /><label for="cbGenHealthRheumOrOsteroInJoints">Gen Health Rheum Or Ostero In Joints</label><br />
    <label for="txtGenHealthRheumOrOsteroInJointsDetails">Gen Health Rheum Or Ostero In Joints Details</label> <textarea id="txtGenHealthRheumOrOsteroInJointsDetails" runat="server"></textarea><br />
    <input type="checkbox" id="cbGenHealthDiabetes" runat="server" /><label for="cbGenHealthDiabetes">Gen Health Diabetes</label><br />
    <label for="txtGenHealthDiabetesDetails">Gen Health Diabetes Details</label> <textarea id="txtGenHealthDiabetesDetails" runat="server"></textarea><br />
    <input type="checkbox" id="cbGenHealthDeclineInMemoryOrThinking" runat="server" /><label for="cbGenHealthDeclineInMemoryOrThinking">Gen Health Decline In Memory Or Thinking</label><br />
    <label for="txtGenHealthDeclineInMemoryOrThinkingDetails">Gen Health Decline In Memory Or Thinking Details</label> <textarea id="txtGenHealthDeclineInMemoryOrThinkingDetails" runat="server"></textarea><br />
    <input type="checkbox" id="cbGenHealthCardiaCondition" runat="server" /><label for="cbGenHealthCardiaCondition">Gen Health Cardia Condition</label><br />
    <label for="txtGenHealthCardiacConditionDetails">Gen Health Cardiac Condition Details</label> <textarea id="txtGenHealthCardiacConditionDetails" runat="server"></textarea><br />
    <input type="checkbox" id="cbGenHealthNeuroCondition" runat="server" /><label for="cbGenHealthNeuroCondition">Gen Health Neuro Condition</label><br />
    <label for="txtGenHealthNeuroConditionDetails">Gen Health Neuro Condition Details</label> <textarea id="txtGenHealthNeuroConditionDetails" runat="server"></textarea><br />
    <input type="checkbox" id="cbGenHealthObesity" runat="server" /><label for="cbGenHealthObesity">Gen Health Obesity</label><br />
    <label for="txtGenHealthObesityDetails">Gen Health Obesity Details</label> <textarea id="txtGenHealthObesityDetails" runat="server"></textarea><br />
    <input type="checkbox" id="cbGenHealthOther" runat="server" /><label for="cbGenHealthOther">Gen Health Other</label><br />
    <label for="txtGenHealthOtherDetails">Gen Health Other Details</label> <textarea id="txtGenHealthOtherDetails" runat="server"></textarea><br />
    <input type="checkbox" id="cbReviewedForPrepNoMaterials" runat="server" /><label for="cbReviewedForPrepNoMaterials">Reviewed For Prep No Materials</label><br />
    <input type="checkbox" id="cbReviewedForPrepAGuide" runat="server" /><label for="cbReviewedForPrepAGuide">Reviewed For Prep AGuide</label><br />
    <input type="checkbox" id="cbReviewedForPrepWhatToKnow" runat="server" /><label for="cbReviewedForPrepWhatToKnow">Reviewed For Prep What To Know</label><br />
    <a id="hlPFDHipGuide" runat="server" href="#">hl PFDHip Guide</a>
    <a id="hlPFDKneeGuide" runat="server" href="#">hl PFDKnee Guide</a>
    <input type="radio" id="rbStayAfterSurgCurrentHome" name="rbStayAfterSurg" runat="server" /><label for="rbStayAfterSurgCurrentHome">Stay After Surg Current Home</label><br />
    <input type="radio" id="rbStayAfterSurgUnknonw" name="rbStayAfterSurg" runat="server" /><label for="rbStayAfterSurgUnknonw">Stay After Surg Unknonw</label><br />
    <input type="radio" id="rbStayAfterSurgOther" name="rbStayAfterSurg" runat="server" /><label for="rbStayAfterSurgOther">Stay After Surg Other</label><br />
    <label for="txtStayAfterSurgOtherDetails">Stay After Surg Other Details</label> <textarea id="txtStayAfterSurgOtherDetails" runat="server"></textarea><br />
    <input type="checkbox" id="cbSupportUnsure" runat="server" /><label for="cbSupportUnsure">Support Unsure</label><br />
    <input type="checkbox" id="cbSupportLiveInPerson" runat="server" /><label for="cbSupportLiveInPerson">Support Live In Person</label><br />
    <input type="checkbox" id="cbSupportLiveInWithHygiene" runat="server" /><label for="cbSupportLiveInWithHygiene">Support Live In With Hygiene</label><br />
    <input type="checkbox" id="cbSupportLiveInWithMealPrep" runat="server" /><label for="cbSupportLiveInWithMealPrep">Support Live In With Meal Prep</label><br />
    <input type="checkbox" id="cbSupportLiveInWithHomeCare" runat="server" /><label for="cbSupportLiveInWithHomeCare">Support Live In With Home Care</label><br />
    <input type="checkbox" id="cbSupportLiveInWithYardCare" runat="server" /><label for="cbSupportLiveInWithYardCare">Support Live In With Yard Care</label><br />
    <input type="checkbox" id="cbSupportLiveInWithPetCare" runat="server" /><label for="cbSupportLiveInWithPetCare">Support Live In With Pet Care</label><br />
    <input type="checkbox" id="cbSupportLiveInWithNecessaryErrands" runat="server" /><label for="cbSupportLiveInWithNecessaryErrands">Support Live In With Necessary Errands</label><br />
    <input type="radio" id="rbSupportLiveInConfirmedSupportYes" name="rbSupportLiveInConfirmedSupport" runat="server" /><label for="rbSupportLiveInConfirmedSupportYes">Support Live In Confirmed Support Yes</label><br />
    <input type="radio" id="rbSupportLiveInConfirmedSupportNo" name="rbSupportLiveInConfirmedSupport" runat="server" /><label for="rbSupportLiveInConfirmedSupportNo">Support Live In Confirmed Support No</label><br />
    <label for="txtSupportLiveInContactInfo">Support Live In Contact Info</label> <textarea id="txtSupportLiveInContactInfo" runat="server"></textarea><br />
    <input type="checkbox" id="cbSupportVisiting" runat="server" /><label for="cbSupportVisiting">Support Visiting</label><br />
    <input type="checkbox" id="cbSupportVisitingWithHygeine" runat="server" /><label for="cbSupportVisitingWithHygeine">Support Visiting With Hygeine</label><br />
    <input type="checkbox" id="cbSupportVisitingWithMealPrep" runat="server" /><label for="cbSupportVisitingWithMealPrep">Support Visiting With Meal Prep</label><br />
    <input type="checkbox" id="cbSupportVisitingWithHomeCare" runat="server" /><label for="cbSupportVisitingWithHomeCare">Support Visiting With Home Care</label><br />
    <input type="checkbox" id="cbSupportVisitingWithYardCare" runat="server" /><label for="cbSupportVisitingWithYardCare">Support Visiting With Yard Care</label><br />
    <input type="checkbox" id="cbSupportVisitingWithPetCare" runat="server" /><label for="cbSupportVisitingWithPetCare">Support Visiting With Pet Care</label><br />
    <input type="checkbox" id="cbSupportVisitingWithNecessaryErrands" runat="server" /><label for="cbSupportVisitingWithNecessaryErrands">Support Visiting With Necessary Errands</label><br />
    <input type="radio" id="rbSupportVisitingConfirmedSupportYes" name="rbSupportVisitingConfirmedSupport" runat="server" /><label for="rbSupportVisitingConfirmedSupportYes">Support Visiting Confirmed Support Yes</label><br />
    <input type="radio" id="rbSupportVisitingConfirmedSupportNo" name="rbSupportVisitingConfirmedSupport" runat="server" /><label for="rbSupportVisitingConfirmedSupportNo">Support Visiting Confirmed Support No</label><br />
    <label for="txtSupportVisitingContactInfo">Support Visiting Contact Info</label> <textarea id="txtSupportVisitingContactInfo" runat="server"></textarea><br />
    <input type="checkbox" id="cbSupportAssistLivingFacil" runat="server" /><label for="cbSupportAssistLivingFacil">Support Assist Living Facil</label><br />
    <input type="checkbox" id="cbSupportAssistLivingFacilWithHygiene" runat="server" /><label for="cbSupportAssistLivingFacilWithHygiene">Support Assist Living Facil With Hygiene</label><br />
    <input type="checkbox" id="cbSupportAssistLivingFacilWithMealPrep" runat="server" /><label for="cbSupportAssistLivingFacilWithMealPrep">Support Assist Living Facil With Meal Prep</label><br />
    <input type="checkbox" id="cbSupportAssistLivingFacilWithHomeCare" runat="server" /><label for="cbSupportAssistLivingFacilWithHomeCare">Support Assist Living Facil With Home Care</label><br />
    <input type="checkbox" id="cbSupportAssistLivingFacilWithYardCare" runat="server" /><label for="cbSupportAssistLivingFacilWithYardCare">Support Assist Living Facil With Yard Care</label><br />
    <input type="checkbox" id="cbSupportAssistLivingFacilWithPetCare" runat="server" /><label for="cbSupportAssistLivingFacilWithPetCare">Support Assist Living Facil With Pet Care</label><br />
    <input type="checkbox" id="cbSupportAssistLivingFacilWithNecessaryErrands" runat="server" /><label for="cbSupportAssistLivingFacilWithNecessaryErrands">Support Assist Living Facil With Necessary Errands</label><br />
    <input type="radio" id="cbSupportAssistLivingFacilConfirmedYes" name="rbcbSupportAssistLivingFacilConfirmed" runat="server" /><label for="cbSupportAssistLivingFacilConfirmedYes">Support Assist Living Facil Confirmed Yes</label><br />
    <input type="radio" id="cbSupportAssistLivingFacilConfirmedNo" name="rbcbSupportAssistLivingFacilConfirmed" runat="server" /><label for="cbSupportAssistLivingFacilConfirmedNo">Support Assist Living Facil Confirmed No</label><br />
    <label for="txtSupportAssistLivingFacilContactInfo">Support Assist Living Facil Contact Info</label> <textarea id="txtSupportAssistLivingFacilContactInfo" runat="server"></textarea><br />
    <input type="checkbox" id="cbSupportOther" runat="server" /><label for="cbSupportOther">Support Other</label><br />
    <label for="txtSupportOtherDetails">Support Other Details</label> <textarea id="txtSupportOtherDetails" runat="server"></textarea><br />
    <input type="radio" id="rbSupportOtherConfirmedYes" name="rbSupportOtherConfirmed" runat="server" /><label for="rbSupportOtherConfirmedYes">Support Other Confirmed Yes</label><br />
    <input type="radio" id="rbSupportOtherConfirmedNo" name="rbSupportOtherConfirmed" runat="server" /><label for="rbSupportOtherConfirmedNo">Support Other Confirmed No</label><br />
    <label for="txtSupportOtherContactInfo">Support Other Contact Info</label> <textarea id="txtSupportOtherContactInfo" runat="server"></textarea><br />
    <a id="hlPFDPerthPRWoodAndSurround" runat="server" href="#">hl PFDPerth PRWood And Surround</a>
    <a id="hlPFDFredOromAndSurround" runat="server" href="#">hl PFDFred Orom And Surround</a>
    <a id="hlCMHCRenForAccess" runat="server" href="#">hl CMHCRen For Access</a>
    <a id="hlCMHCAccessHousingByDesing" runat="server" href="#">hl CMHCAccess Housing By Desing</a>
    <input type="checkbox" id="cbLivingStructApartmentOrCondo" runat="server" /><label for="cbLivingStructApartmentOrCondo">Living Struct Apartment Or Condo</label><br />
    <input type="checkbox" id="cbLivingStructAssistLiving" runat="server" /><label for="cbLivingStructAssistLiving">Living Struct Assist Living</label><br />
    <input type="checkbox" id="cbLivingStructHouse" runat="server" /><label for="cbLivingStructHouse">Living Struct House</label><br />
    <input type="checkbox" id="cbLivingStructOther" runat="server" /><label for="cbLivingStructOther">Living Struct Other</label><br />
    <label for="txtLivingStructOtherDetails">Living Struct Other Details</label> <textarea id="txtLivingStructOtherDetails" runat="server"></textarea><br />
    <input type="radio" id="rbLivingStructOneLevelYes" name="rbLivingStructOneLevel" runat="server" /><label for="rbLivingStructOneLevelYes">Living Struct One Level Yes</label><br />
    <input type="radio" id="rbLivingStructOneLevelNo" name="rbLivingStructOneLevel" runat="server" /><label for="rbLivingStructOneLevelNo">Living Struct One Level No</label><br />
    <input type="checkbox" id="cbAccessLevelBasement" runat="server" /><label for="cbAccessLevelBasement">Access Level Basement</label><br />
    <input type="radio" id="rbAccessLevelBasementStairsNoRailingsNo" name="rbAccessLevelBasementStairs" runat="server" /><label for="rbAccessLevelBasementStairsNoRailingsNo">Access Level Basement Stairs No Railings No</label><br />
    <input type="radio" id="rbAccessLevelBasementStairsYesRailingsNo" name="rbAccessLevelBasementStairs" runat="server" /><label for="rbAccessLevelBasementStairsYesRailingsNo">Access Level Basement Stairs Yes Railings No</label><br />
    <input type="radio" id="rbAccessLevelBasementStairsYesRailingsBoth" name="rbAccessLevelBasementStairs" runat="server" /><label for="rbAccessLevelBasementStairsYesRailingsBoth">Access Level Basement Stairs Yes Railings Both</label><br />
    <input type="radio" id="rbAccessLevelBasementStairsYesRailingsRight" name="rbAccessLevelBasementStairs" runat="server" /><label for="rbAccessLevelBasementStairsYesRailingsRight">Access Level Basement Stairs Yes Railings Right</label><br />
    <input type="radio" id="rbAccessLevelBasementStairsYesRailingsLeft" name="rbAccessLevelBasementStairs" runat="server" /><label for="rbAccessLevelBasementStairsYesRailingsLeft">Access Level Basement Stairs Yes Railings Left</label><br />
    <label for="txtAccessLevelBasementStairsCount">Access Level Basement Stairs Count</label> <input type="text" id="txtAccessLevelBasementStairsCount" runat="server" /><br />
    <input type="checkbox" id="cbAccessLevelMain" runat="server" /><label for="cbAccessLevelMain">Access Level Main</label><br />
    <input type="radio" id="rbAccessLevelMainStairsNoRailingsNo" name="rbAccessLevelMainStairs" runat="server" /><label for="rbAccessLevelMainStairsNoRailingsNo">Access Level Main Stairs No Railings No</label><br />
    <input type="radio" id="rbAccessLevelMainStairsYesRailingsNo" name="rbAccessLevelMainStairs" runat="server" /><label for="rbAccessLevelMainStairsYesRailingsNo">Access Level Main Stairs Yes Railings No</label><br />
    <input type="radio" id="rbAccessLevelMainStairsYesRailingsBoth" name="rbAccessLevelMainStairs" runat="server" /><label for="rbAccessLevelMainStairsYesRailingsBoth">Access Level Main Stairs Yes Railings Both</label><br />
    <input type="radio" id="rbAccessLevelMainStairsYesRailingsRight" name="rbAccessLevelMainStairs" runat="server" /><label for="rbAccessLevelMainStairsYesRailingsRight">Access Level Main Stairs Yes Railings Right</label><br />
    <input type="radio" id="rbAccessLevelMainStairsYesRailingsLeft" name="rbAccessLevelMainStairs" runat="server" /><label for="rbAccessLevelMainStairsYesRailingsLeft">Access Level Main Stairs Yes Railings Left</label><br />
    <label for="txtAccessLevelMainStairsCount">Access Level Main Stairs Count</label> <input type="text" id="txtAccessLevelMainStairsCount" runat="server" /><br />
    <input type="checkbox" id="cbAccessLevelUpper" runat="server" /><label for="cbAccessLevelUpper">Access Level Upper</label><br />
    <input type="radio" id="rbAccessLevelUpperStairsNoRailingsNo" name="rbAccessLevelUpperStairs" runat="server" /><label for="rbAccessLevelUpperStairsNoRailingsNo">Access Level Upper Stairs No Railings No</label><br />
    <input type="radio" id="rbAccessLevelUpperStairsYesRailingsNo" name="rbAccessLevelUpperStairs" runat="server" /><label for="rbAccessLevelUpperStairsYesRailingsNo">Access Level Upper Stairs Yes Railings No</label><br />
    <input type="radio" id="rbAccessLevelUpperStairsYesRailingsBoth" name="rbAccessLevelUpperStairs" runat="server" /><label for="rbAccessLevelUpperStairsYesRailingsBoth">Access Level Upper Stairs Yes Railings Both</label><br />
    <input type="radio" id="rbAccessLevelUpperStairsYesRailingsRight" name="rbAccessLevelUpperStairs" runat="server" /><label for="rbAccessLevelUpperStairsYesRailingsRight">Access Level Upper Stairs Yes Railings Right</label><br />
    <input type="radio" id="rbAccessLevelUpperStairsYesRailingsLeft" name="rbAccessLevelUpperStairs" runat="server" /><label for="rbAccessLevelUpperStairsYesRailingsLeft">Access Level Upper Stairs Yes Railings Left</label><br />
    <label for="txtAccessLevelUpperStairsCount">Access Level Upper Stairs Count</label> <input type="text" id="txtAccessLevelUpperStairsCount" runat="server" /><br />
    <input type="checkbox" id="cbAccessLevelOther" runat="server" /><label for="cbAccessLevelOther">Access Level Other</label><br />
    <label for="txtAccessLevelOtherDetails">Access Level Other Details</label> <textarea id="txtAccessLevelOtherDetails" runat="server"></textarea><br />
    <input type="radio" id="rbAccessLevelOtherStairsNoRailingsNo" name="rbAccessLevelOtherStairs" runat="server" /><label for="rbAccessLevelOtherStairsNoRailingsNo">Access Level Other Stairs No Railings No</label><br />
    <input type="radio" id="rbAccessLevelOtherStairsYesRailingsNo" name="rbAccessLevelOtherStairs" runat="server" /><label for="rbAccessLevelOtherStairsYesRailingsNo">Access Level Other Stairs Yes Railings No</label><br />
    <input type="radio" id="rbAccessLevelOtherStairsYesRailingsBoth" name="rbAccessLevelOtherStairs" runat="server" /><label for="rbAccessLevelOtherStairsYesRailingsBoth">Access Level Other Stairs Yes Railings Both</label><br />
    <input type="radio" id="rbAccessLevelOtherStairsYesRailingsRight" name="rbAccessLevelOtherStairs" runat="server" /><label for="rbAccessLevelOtherStairsYesRailingsRight">Access Level Other Stairs Yes Railings Right</label><br />
    <input type="radio" id="rbAccessLevelOtherStairsYesRailingsLeft" name="rbAccessLevelOtherStairs" runat="server" /><label for="rbAccessLevelOtherStairsYesRailingsLeft">Access Level Other Stairs Yes Railings Left</label><br />
    <label for="txtAccessLevelOtherStairsCount">Access Level Other Stairs Count</label> <input type="text" id="txtAccessLevelOtherStairsCount" runat="server" /><br />
    <input type="checkbox" id="cbEnterStructStairs" runat="server" /><label for="cbEnterStructStairs">Enter Struct Stairs</label><br />
    <label for="txtEnterStructStairsCount">Enter Struct Stairs Count</label> <textarea id="txtEnterStructStairsCount" runat="server"></textarea><br />
    <input type="radio" id="rbEnterStructStairsHaveRailingsNo" name="rbEnterStructStairsHaveRailings" runat="server" /><label for="rbEnterStructStairsHaveRailingsNo">Enter Struct Stairs Have Railings No</label><br />
    <input type="radio" id="rbEnterStructStairsHaveRailingsYesBoth" name="rbEnterStructStairsHaveRailings" runat="server" /><label for="rbEnterStructStairsHaveRailingsYesBoth">Enter Struct Stairs Have Railings Yes Both</label><br />
    <input type="radio" id="rbEnterStructStairsHaveRailingsYesOnlyRight" name="rbEnterStructStairsHaveRailings" runat="server" /><label for="rbEnterStructStairsHaveRailingsYesOnlyRight">Enter Struct Stairs Have Railings Yes Only Right</label><br />
    <input type="radio" id="rbEnterStructStairsHaveRailingsYesOnlyLeft" name="rbEnterStructStairsHaveRailings" runat="server" /><label for="rbEnterStructStairsHaveRailingsYesOnlyLeft">Enter Struct Stairs Have Railings Yes Only Left</label><br />
    <input type="checkbox" id="cbEnterStructRamp" runat="server" /><label for="cbEnterStructRamp">Enter Struct Ramp</label><br />
    <input type="checkbox" id="cbEnterStructElevator" runat="server" /><label for="cbEnterStructElevator">Enter Struct Elevator</label><br />
    <label for="txtAccessLevelStairsCount">Access Level Stairs Count</label> <input type="text" id="txtAccessLevelStairsCount" runat="server" /><br />
    <a id="hlVWhoSellRentUpperRiver" runat="server" href="#">hl VWho Sell Rent Upper River</a>
    <a id="hlVWhoSellRentFred" runat="server" href="#">hl VWho Sell Rent Fred</a>
    <input type="checkbox" id="cbMobilityAidNone" runat="server" /><label for="cbMobilityAidNone">Mobility Aid None</label><br />
    <input type="radio" id="rbMobilityAidCrutches" name="rbMobilityAidCrutches" runat="server" /><label for="rbMobilityAidCrutches">Mobility Aid Crutches</label><br />
    <input type="radio" id="rbMobilityAidCrutchesUsing" name="rbMobilityAidCrutches" runat="server" /><label for="rbMobilityAidCrutchesUsing">Mobility Aid Crutches Using</label><br />
    <input type="radio" id="rbMobilityAidWalkerNoWheels" name="rbMobilityAidWalkerNoWheels" runat="server" /><label for="rbMobilityAidWalkerNoWheels">Mobility Aid Walker No Wheels</label><br />
    <input type="radio" id="rbMobilityAidWalkerNoWheelsUsing" name="rbMobilityAidWalkerNoWheels" runat="server" /><label for="rbMobilityAidWalkerNoWheelsUsing">Mobility Aid Walker No Wheels Using</label><br />
    <input type="radio" id="rbMobilityAidCane" name="rbMobilityAidCane" runat="server" /><label for="rbMobilityAidCane">Mobility Aid Cane</label><br />
    <input type="radio" id="rbMobilityAidCaneUsing" name="rbMobilityAidCane" runat="server" /><label for="rbMobilityAidCaneUsing">Mobility Aid Cane Using</label><br />
    <input type="radio" id="rbMobilityAidQuadProngCane" name="rbMobilityAidQuadProngCane" runat="server" /><label for="rbMobilityAidQuadProngCane">Mobility Aid Quad Prong Cane</label><br />
    <input type="radio" id="rbMobilityAidQuadProngCaneUsing" name="rbMobilityAidQuadProngCane" runat="server" /><label for="rbMobilityAidQuadProngCaneUsing">Mobility Aid Quad Prong Cane Using</label><br />
    <input type="radio" id="rbMobilityAidWheelChair" name="rbMobilityAidWheelChair" runat="server" /><label for="rbMobilityAidWheelChair">Mobility Aid Wheel Chair</label><br />
    <input type="radio" id="rbMobilityAidWheelChairUsing" name="rbMobilityAidWheelChair" runat="server" /><label for="rbMobilityAidWheelChairUsing">Mobility Aid Wheel Chair Using</label><br />
    <input type="radio" id="rbMobilityAidWalker2Wheels" name="rbMobilityAidWalker2Wheels" runat="server" /><label for="rbMobilityAidWalker2Wheels">Mobility Aid Walker2 Wheels</label><br />
    <input type="radio" id="rbMobilityAidWalker2WheelsUsing" name="rbMobilityAidWalker2Wheels" runat="server" /><label for="rbMobilityAidWalker2WheelsUsing">Mobility Aid Walker2 Wheels Using</label><br />
    <input type="checkbox" id="cbShowerTypeJacuzziOrSoakerTub" runat="server" /><label for="cbShowerTypeJacuzziOrSoakerTub">Shower Type Jacuzzi Or Soaker Tub</label><br />
    <input type="checkbox" id="cbShowerTypeStandard" runat="server" /><label for="cbShowerTypeStandard">Shower Type Standard</label><br />
    <input type="radio" id="rbShowerTypeStandardNoCurtainsNoSlidingDoor" name="rbShowerTypeStandard" runat="server" /><label for="rbShowerTypeStandardNoCurtainsNoSlidingDoor">Shower Type Standard No Curtains No Sliding Door</label><br />
    <input type="radio" id="rbShowerTypeStandardCurtainsYes" name="rbShowerTypeStandardCurtains" runat="server" /><label for="rbShowerTypeStandardCurtainsYes">Shower Type Standard Curtains Yes</label><br />
    <input type="radio" id="rbShowerTypeStandardSlidingDoorsYes" name="rbShowerTypeStandardSlidingDoors" runat="server" /><label for="rbShowerTypeStandardSlidingDoorsYes">Shower Type Standard Sliding Doors Yes</label><br />
    <input type="radio" id="rbShowerTypeStandardSlidingDoorRemovableTracksYes" name="rbShowerTypeStandardSlidingDoorRemovableTracks" runat="server" /><label for="rbShowerTypeStandardSlidingDoorRemovableTracksYes">Shower Type Standard Sliding Door Removable Tracks Yes</label><br />
    <input type="radio" id="rbShowerTypeStandardSlidingDoorRemovableTracksNo" name="rbShowerTypeStandardSlidingDoorRemovableTracks" runat="server" /><label for="rbShowerTypeStandardSlidingDoorRemovableTracksNo">Shower Type Standard Sliding Door Removable Tracks No</label><br />
    <input type="checkbox" id="cbShowerTypeWalkIn" runat="server" /><label for="cbShowerTypeWalkIn">Shower Type Walk In</label><br />
    <input type="radio" id="rbShowerTypeWalkInBuiltInSeatYes" name="rbShowerTypeWalkInBuiltInSeat" runat="server" /><label for="rbShowerTypeWalkInBuiltInSeatYes">Shower Type Walk In Built In Seat Yes</label><br />
    <label for="txtShowerTypeWalkInBuiltInSeatHeight">Shower Type Walk In Built In Seat Height</label> <input type="text" id="txtShowerTypeWalkInBuiltInSeatHeight" runat="server" /><br />
    <input type="radio" id="rbShowerTypeWalkInBuiltInSeatNo" name="rbShowerTypeWalkInBuiltInSeat" runat="server" /><label for="rbShowerTypeWalkInBuiltInSeatNo">Shower Type Walk In Built In Seat No</label><br />
    <input type="radio" id="rbShowerTypeWalkInShowerSlidingDoorAndCurtainsNone" name="rbShowerTypeWalkInShower" runat="server" /><label for="rbShowerTypeWalkInShowerSlidingDoorAndCurtainsNone">Shower Type Walk In Shower Sliding Door And Curtains None</label><br />
    <input type="radio" id="rbShowerTypeWalkInShowerCurtainsYes" name="rbShowerTypeWalkInShowerCurtains" runat="server" /><label for="rbShowerTypeWalkInShowerCurtainsYes">Shower Type Walk In Shower Curtains Yes</label><br />
    <input type="radio" id="rbShowerTypeWalkInShowerSlidingDoorsYes" name="rbShowerTypeWalkInShowerSlidingDoors" runat="server" /><label for="rbShowerTypeWalkInShowerSlidingDoorsYes">Shower Type Walk In Shower Sliding Doors Yes</label><br />
    <input type="checkbox" id="cbShowerTypeWalkInTub" runat="server" /><label for="cbShowerTypeWalkInTub">Shower Type Walk In Tub</label><br />
    <input type="radio" id="rbShowerTypeWalkInTubBuiltInSeatYes" name="rbShowerTypeWalkInTubBuiltInSeat" runat="server" /><label for="rbShowerTypeWalkInTubBuiltInSeatYes">Shower Type Walk In Tub Built In Seat Yes</label><br />
    <label for="txtShowerTypeWalkInTubBuiltInSeatHeight">Shower Type Walk In Tub Built In Seat Height</label> <input type="text" id="txtShowerTypeWalkInTubBuiltInSeatHeight" runat="server" /><br />
    <input type="radio" id="rbShowerTypeWalkInTubBuiltInSeatNo" name="rbShowerTypeWalkInTubBuiltInSeat" runat="server" /><label for="rbShowerTypeWalkInTubBuiltInSeatNo">Shower Type Walk In Tub Built In Seat No</label><br />
    <input type="checkbox" id="cbToiletingAidNone" runat="server" /><label for="cbToiletingAidNone">Toileting Aid None</label><br />
    <input type="checkbox" id="cbToiletingAidGrabBars" runat="server" /><label for="cbToiletingAidGrabBars">Toileting Aid Grab Bars</label><br />
    <input type="checkbox" id="cbToiletingAidComfortHeight" runat="server" /><label for="cbToiletingAidComfortHeight">Toileting Aid Comfort Height</label><br />
    <input type="checkbox" id="cbToiletingAidRaisedToiletSeat" runat="server" /><label for="cbToiletingAidRaisedToiletSeat">Toileting Aid Raised Toilet Seat</label><br />
    <input type="checkbox" id="cbToiletingAidRaisedToiletSeatWithArms" runat="server" /><label for="cbToiletingAidRaisedToiletSeatWithArms">Toileting Aid Raised Toilet Seat With Arms</label><br />
    <input type="checkbox" id="cbToiletingAidToiletFrame" runat="server" /><label for="cbToiletingAidToiletFrame">Toileting Aid Toilet Frame</label><br />
    <input type="checkbox" id="cbToiletingAidCommodeChairOverToilet" runat="server" /><label for="cbToiletingAidCommodeChairOverToilet">Toileting Aid Commode Chair Over Toilet</label><br />
    <input type="checkbox" id="cbToiletingAidCommodeChairFreeStandWithWheels" runat="server" /><label for="cbToiletingAidCommodeChairFreeStandWithWheels">Toileting Aid Commode Chair Free Stand With Wheels</label><br />
    <input type="checkbox" id="cbToiletingAidCommodeChairFreeStandWithOutWheels" runat="server" /><label for="cbToiletingAidCommodeChairFreeStandWithOutWheels">Toileting Aid Commode Chair Free Stand With Out Wheels</label><br />
    <input type="radio" id="rbAddtnlToolsMoreInfoYes" name="rbAddtnlToolsMoreInfo" runat="server" /><label for="rbAddtnlToolsMoreInfoYes">Addtnl Tools More Info Yes</label><br />
    <input type="radio" id="rbAddtnlToolsMoreInfoNo" name="rbAddtnlToolsMoreInfo" runat="server" /><label for="rbAddtnlToolsMoreInfoNo">Addtnl Tools More Info No</label><br />
    <input type="radio" id="rbConcernsYes" name="rbConcerns" runat="server" /><label for="rbConcernsYes">Concerns Yes</label><br />
    <label for="txtConcernsDetails">Concerns Details</label> <textarea id="txtConcernsDetails" runat="server"></textarea><br />
    <input type="radio" id="rbConcernsNo" name="rbConcerns" runat="server" /><label for="rbConcernsNo">Concerns No</label><br />
    <input type="checkbox" id="cbInterventionSelfReview" runat="server" /><label for="cbInterventionSelfReview">Intervention Self Review</label><br />
    <input type="checkbox" id="cbInterventionOEducationGroup" runat="server" /><label for="cbInterventionOEducationGroup">Intervention OEducation Group</label><br />
    <input type="radio" id="rbInterventionOEducationGroupVirtual" name="rbInterventionOEducationGroup" runat="server" /><label for="rbInterventionOEducationGroupVirtual">Intervention OEducation Group Virtual</label><br />
    <input type="radio" id="rbInterventionOEducationGroupFaceToFace" name="rbInterventionOEducationGroup" runat="server" /><label for="rbInterventionOEducationGroupFaceToFace">Intervention OEducation Group Face To Face</label><br />
    <input type="radio" id="rbInterventionOEducationGroupTelephone" name="rbInterventionOEducationGroup" runat="server" /><label for="rbInterventionOEducationGroupTelephone">Intervention OEducation Group Telephone</label><br />
    <input type="checkbox" id="cbInterventionOTCAppointment" runat="server" /><label for="cbInterventionOTCAppointment">Intervention OTCAppointment</label><br />
    <input type="radio" id="rbInterventionOTCAppointmentVirtual" name="rbInterventionOTCAppointment" runat="server" /><label for="rbInterventionOTCAppointmentVirtual">Intervention OTCAppointment Virtual</label><br />
    <input type="radio" id="rbInterventionOTCAppointmentFaceToFace" name="rbInterventionOTCAppointment" runat="server" /><label for="rbInterventionOTCAppointmentFaceToFace">Intervention OTCAppointment Face To Face</label><br />
    <input type="radio" id="rbInterventionOTCAppointmentTelephone" name="rbInterventionOTCAppointment" runat="server" /><label for="rbInterventionOTCAppointmentTelephone">Intervention OTCAppointment Telephone</label><br />
    <label for="txtInterventionOTCAppointmentConsentFrom">Intervention OTCAppointment Consent From</label> <input type="text" id="txtInterventionOTCAppointmentConsentFrom" runat="server" /><br />
    <input type="radio" id="rbInterventionOTCAppointmentConsentVerbal" name="rbInterventionOTCAppointment" runat="server" /><label for="rbInterventionOTCAppointmentConsentVerbal">Intervention OTCAppointment Consent Verbal</label><br />
    <input type="radio" id="rbInterventionOTCAppointmentConsentWritten" name="rbInterventionOTCAppointment" runat="server" /><label for="rbInterventionOTCAppointmentConsentWritten">Intervention OTCAppointment Consent Written</label><br />
    <span id="lblQuestionnaireCompletedBy" runat="server"></span>
    <span id="lblDateCompleted" runat="server"></span>
    <span id="lblPrimaryCareProvider" runat="server"></span>
    <span id="lblPrimaryHealthInsurance" runat="server"></span>
    <span id="lblSurgicalConsultationDate" runat="server"></span>
    <span id="lblPlannedSurgeryDate" runat="server"></span>
    <span id="lblSurgicalConsultationSurgeon" runat="server"></span>
    <span id="lblTypeOfSurgery" runat="server"></span>
    <span id="lblGenHealthHistoryDetails" runat="server"></span>
    <span id="lblResidentForRecovery" runat="server"></span>
    <span id="lblSupportsInPlaceForRecovery" runat="server"></span>
    <input type="checkbox" id="cbNCIResourcesToSupportRecovery" runat="server" /><label for="cbNCIResourcesToSupportRecovery">NCIResources To Support Recovery</label><br />
    <span id="lblStayingOnOneLevelAfterDischarge" runat="server"></span>
    <span id="lblTORTypeOfResidence" runat="server"></span>
    <span id="lblTORHowPatientEnters" runat="server"></span>
    <span id="lblTORHowManyLevelsToAccess" runat="server"></span>
    <span id="lblTorHowManyStairs" runat="server"></span>
    <input type="checkbox" id="cbNCITypeOfResidence" runat="server" /><label for="cbNCITypeOfResidence">NCIType Of Residence</label><br />
    <span id="lblHHECurrentMobilityAides" runat="server"></span>
    <span id="lblHHETypeOfBathtubOrShower" runat="server"></span>
    <span id="lblHHETypeOfEquipmentForToileting" runat="server"></span>
    <span id="lblHHEReqAddtnlToolsInfo" runat="server"></span>
    <input type="checkbox" id="cbNCIHomeHealthEquipment" runat="server" /><label for="cbNCIHomeHealthEquipment">NCIHome Health Equipment</label><br />
    <input type="radio" id="rbRequestParkingPermitYes" name="rbRequestParkingPermit" runat="server" /><label for="rbRequestParkingPermitYes">Request Parking Permit Yes</label><br />
    <input type="radio" id="rbRequestParkingPermitNo" name="rbRequestParkingPermit" runat="server" /><label for="rbRequestParkingPermitNo">Request Parking Permit No</label><br />
    <span id="lblPatientConcerns" runat="server"></span>
    <input type="checkbox" id="cbNCIPatientConcerns" runat="server" /><label for="cbNCIPatientConcerns">NCIPatient Concerns</label><br />
    <input type="checkbox" id="cbInterventionCompletedRentPurchaseInfo" runat="server" /><label for="cbInterventionCompletedRentPurchaseInfo">Intervention Completed Rent Purchase Info</label><br />
    <input type="checkbox" id="cbInterventionCompletedPrescriptionInsurance" runat="server" /><label for="cbInterventionCompletedPrescriptionInsurance">Intervention Completed Prescription Insurance</label><br />
    <input type="checkbox" id="cbInterventionCompletedPrescriptionLoanEgency" runat="server" /><label for="cbInterventionCompletedPrescriptionLoanEgency">Intervention Completed Prescription Loan Egency</label><br />
    <input type="checkbox" id="cbInterventionCompletedPrescriptionInsuranceRedCross" runat="server" /><label for="cbInterventionCompletedPrescriptionInsuranceRedCross">Intervention Completed Prescription Insurance Red Cross</label><br />
    <input type="checkbox" id="cbInterventionCompletedAppForDisabledParkingPermit" runat="server" /><label for="cbInterventionCompletedAppForDisabledParkingPermit">Intervention Completed App For Disabled Parking Permit</label><br />
    <input type="radio" id="rbFollowUpNone" name="rbFollowUp" runat="server" /><label for="rbFollowUpNone">Follow Up None</label><br />
    <input type="radio" id="rbFollowUpRequired" name="rbFollowUp" runat="server" /><label for="rbFollowUpRequired">Follow Up Required</label><br />
    <label for="txtPrintTherapistSignatureField">Print Therapist Signature Field</label> <input type="text" id="txtPrintTherapistSignatureField" runat="server" /><br />
    <asp:Label runat="server" AssociatedControlID="lstParentCategory" Text="Parent Category" /> <asp:DropDownList ID="lstParentCategory" runat="server" /><br />
    <asp:Label runat="server" AssociatedControlID="txtNewCategory" Text="New Category" /> <asp:TextBox ID="txtNewCategory" runat="server" /><br />
    <asp:Label runat="server" AssociatedControlID="lstCategory" Text="Category" /> <asp:ListBox ID="lstCategory" runat="server" SelectionMode="Multiple" /><br />
    <asp:Label runat="server" AssociatedControlID="lstCategoryRemoved" Text="Category Removed" /> <asp:ListBox ID="lstCategoryRemoved" runat="server" SelectionMode="Multiple" /><br />
    <h2>Answers</h2>
    <div id="soAnswers">
      <p><label for="f_SectionIndex">Section Index</label> <input type="text" id="f_SectionIndex" data-f="SectionIndex" /></p>
      <p><label for="f_DateCreated">Date Created</label> <input type="text" id="f_DateCreated" data-f="DateCreated" /></p>
      <p><label for="f_DateCompleted">Date Completed</label> <input type="text" id="f_DateCompleted" data-f="DateCompleted" /></p>
      <p><input type="checkbox" id="f_QCompletedByPatient" data-f="QCompletedByPatient" data-t="b" /> <label for="f_QCompletedByPatient">QCompleted By Patient</label></p>
      <p><input type="checkbox" id="f_QCompletedByPartner" data-f="QCompletedByPartner" data-t="b" /> <label for="f_QCompletedByPartner">QCompleted By Partner</label></p>
      <p><input type="checkbox" id="f_QCompletedByOther" data-f="QCompletedByOther" data-t="b" /> <label for="f_QCompletedByOther">QCompleted By Other</label></p>
      <p><label for="f_QCompletedByOtherDetails">QCompleted By Other Details</label> <input type="text" id="f_QCompletedByOtherDetails" data-f="QCompletedByOtherDetails" /></p>
      <p><label for="f_QCompletedByPartnerName">QCompleted By Partner Name</label> <input type="text" id="f_QCompletedByPartnerName" data-f="QCompletedByPartnerName" /></p>
      <p><label for="f_SurgicalConsultationPrimaryProvider">Surgical Consultation Primary Provider</label> <input type="text" id="f_SurgicalConsultationPrimaryProvider" data-f="SurgicalConsultationPrimaryProvider" /></p>
      <p><input type="checkbox" id="f_HavePrimaryCareProviderYes" data-f="HavePrimaryCareProviderYes" data-t="b" /> <label for="f_HavePrimaryCareProviderYes">Have Primary Care Provider Yes</label></p>
      <p><input type="checkbox" id="f_HavePrimaryCareProviderNo" data-f="HavePrimaryCareProviderNo" data-t="b" /> <label for="f_HavePrimaryCareProviderNo">Have Primary Care Provider No</label></p>
      <p><label for="f_PrivateHealthInsurance">Private Health Insurance</label> <input type="text" id="f_PrivateHealthInsurance" data-f="PrivateHealthInsurance" /></p>
      <p><input type="checkbox" id="f_PrivateHealthInsuranceYes" data-f="PrivateHealthInsuranceYes" data-t="b" /> <label for="f_PrivateHealthInsuranceYes">Private Health Insurance Yes</label></p>
      <p><input type="checkbox" id="f_PrivateHealthInsuranceNo" data-f="PrivateHealthInsuranceNo" data-t="b" /> <label for="f_PrivateHealthInsuranceNo">Private Health Insurance No</label></p>
      <p><label for="f_SurgicalConsultationDate">Surgical Consultation Date</label> <input type="text" id="f_SurgicalConsultationDate" data-f="SurgicalConsultationDate" /></p>
      <p><label for="f_SurgicalConsultationSurgeon">Surgical Consultation Surgeon</label> <input type="text" id="f_SurgicalConsultationSurgeon" data-f="SurgicalConsultationSurgeon" /></p>
      <p><label for="f_PlannedSurgeryDate">Planned Surgery Date</label> <input type="text" id="f_PlannedSurgeryDate" data-f="PlannedSurgeryDate" /></p>
      <p><input type="checkbox" id="f_ReviewedForPrepNoMaterials" data-f="ReviewedForPrepNoMaterials" data-t="b" /> <label for="f_ReviewedForPrepNoMaterials">Reviewed For Prep No Materials</label></p>
      <p><input type="checkbox" id="f_ReviewedForPrepAGuide" data-f="ReviewedForPrepAGuide" data-t="b" /> <label for="f_ReviewedForPrepAGuide">Reviewed For Prep AGuide</label></p>
      <p><input type="checkbox" id="f_ReviewedForPrepWhatToKnow" data-f="ReviewedForPrepWhatToKnow" data-t="b" /> <label for="f_ReviewedForPrepWhatToKnow">Reviewed For Prep What To Know</label></p>
      <p><input type="checkbox" id="f_SurgeryPlannedLefJointReplacement" data-f="SurgeryPlannedLefJointReplacement" data-t="b" /> <label for="f_SurgeryPlannedLefJointReplacement">Surgery Planned Lef Joint Replacement</label></p>
      <p><input type="checkbox" id="f_SurgeryPlannedRightJointReplacement" data-f="SurgeryPlannedRightJointReplacement" data-t="b" /> <label for="f_SurgeryPlannedRightJointReplacement">Surgery Planned Right Joint Replacement</label></p>
      <p><input type="checkbox" id="f_SurgeryPlannedTotalHipReplacement" data-f="SurgeryPlannedTotalHipReplacement" data-t="b" /> <label for="f_SurgeryPlannedTotalHipReplacement">Surgery Planned Total Hip Replacement</label></p>
      <p><input type="checkbox" id="f_SurgeryPlannedTHRALateral" data-f="SurgeryPlannedTHRALateral" data-t="b" /> <label for="f_SurgeryPlannedTHRALateral">Surgery Planned THRALateral</label></p>
      <p><input type="checkbox" id="f_SurgeryPlannedTHRAPosterior" data-f="SurgeryPlannedTHRAPosterior" data-t="b" /> <label for="f_SurgeryPlannedTHRAPosterior">Surgery Planned THRAPosterior</label></p>
      <p><input type="checkbox" id="f_SurgeryPlannedTHRAAnterior" data-f="SurgeryPlannedTHRAAnterior" data-t="b" /> <label for="f_SurgeryPlannedTHRAAnterior">Surgery Planned THRAAnterior</label></p>
      <p><input type="checkbox" id="f_SurgeryPlannedTHRAUnknown" data-f="SurgeryPlannedTHRAUnknown" data-t="b" /> <label for="f_SurgeryPlannedTHRAUnknown">Surgery Planned THRAUnknown</label></p>
      <p><input type="checkbox" id="f_SurgeryPlannedRevisionOfTHR" data-f="SurgeryPlannedRevisionOfTHR" data-t="b" /> <label for="f_SurgeryPlannedRevisionOfTHR">Surgery Planned Revision Of THR</label></p>
      <p><label for="f_SurgeryPlannedDateOfPreviousTHRSurgery">Surgery Planned Date Of Previous THRSurgery</label> <input type="text" id="f_SurgeryPlannedDateOfPreviousTHRSurgery" data-f="SurgeryPlannedDateOfPreviousTHRSurgery" /></p>
      <p><input type="checkbox" id="f_SurgeryPlannedTotalKneeReplacement" data-f="SurgeryPlannedTotalKneeReplacement" data-t="b" /> <label for="f_SurgeryPlannedTotalKneeReplacement">Surgery Planned Total Knee Replacement</label></p>
      <p><input type="checkbox" id="f_SurgeryPlannedRevisionOfRKR" data-f="SurgeryPlannedRevisionOfRKR" data-t="b" /> <label for="f_SurgeryPlannedRevisionOfRKR">Surgery Planned Revision Of RKR</label></p>
      <p><label for="f_SurgeryPlannedDateOfPreviousTKRSurgery">Surgery Planned Date Of Previous TKRSurgery</label> <input type="text" id="f_SurgeryPlannedDateOfPreviousTKRSurgery" data-f="SurgeryPlannedDateOfPreviousTKRSurgery" /></p>
      <p><input type="checkbox" id="f_GenHealthPrevOthoSurgery" data-f="GenHealthPrevOthoSurgery" data-t="b" /> <label for="f_GenHealthPrevOthoSurgery">Gen Health Prev Otho Surgery</label></p>
      <p><label for="f_GenHealthPrevOrthoSurgeryDetails">Gen Health Prev Ortho Surgery Details</label> <input type="text" id="f_GenHealthPrevOrthoSurgeryDetails" data-f="GenHealthPrevOrthoSurgeryDetails" /></p>
      <p><input type="checkbox" id="f_GenHealthRheumOrOsteroInJoints" data-f="GenHealthRheumOrOsteroInJoints" data-t="b" /> <label for="f_GenHealthRheumOrOsteroInJoints">Gen Health Rheum Or Ostero In Joints</label></p>
      <p><label for="f_GenHealthRheumOrOsteroInJointsDetails">Gen Health Rheum Or Ostero In Joints Details</label> <input type="text" id="f_GenHealthRheumOrOsteroInJointsDetails" data-f="GenHealthRheumOrOsteroInJointsDetails" /></p>
      <p><input type="checkbox" id="f_GenHealthDiabetes" data-f="GenHealthDiabetes" data-t="b" /> <label for="f_GenHealthDiabetes">Gen Health Diabetes</label></p>
      <p><label for="f_GenHealthDiabetesDetails">Gen Health Diabetes Details</label> <input type="text" id="f_GenHealthDiabetesDetails" data-f="GenHealthDiabetesDetails" /></p>
      <p><input type="checkbox" id="f_GenHealthDeclineInMemoryOrThinking" data-f="GenHealthDeclineInMemoryOrThinking" data-t="b" /> <label for="f_GenHealthDeclineInMemoryOrThinking">Gen Health Decline In Memory Or Thinking</label></p>
      <p><label for="f_GenHealthDeclineInMemoryOrThinkingDetails">Gen Health Decline In Memory Or Thinking Details</label> <input type="text" id="f_GenHealthDeclineInMemoryOrThinkingDetails" data-f="GenHealthDeclineInMemoryOrThinkingDetails" /></p>
      <p><input type="checkbox" id="f_GenHealthCardiaCondition" data-f="GenHealthCardiaCondition" data-t="b" /> <label for="f_GenHealthCardiaCondition">Gen Health Cardia Condition</label></p>
      <p><label for="f_GenHealthCardiacConditionDetails">Gen Health Cardiac Condition Details</label> <input type="text" id="f_GenHealthCardiacConditionDetails" data-f="GenHealthCardiacConditionDetails" /></p>
      <p><input type="checkbox" id="f_GenHealthNeuroCondition" data-f="GenHealthNeuroCondition" data-t="b" /> <label for="f_GenHealthNeuroCondition">Gen Health Neuro Condition</label></p>
      <p><label for="f_GenHealthNeuroConditionDetails">Gen Health Neuro Condition Details</label> <input type="text" id="f_GenHealthNeuroConditionDetails" data-f="GenHealthNeuroConditionDetails" /></p>
      <p><input type="checkbox" id="f_GenHealthObesity" data-f="GenHealthObesity" data-t="b" /> <label for="f_GenHealthObesity">Gen Health Obesity</label></p>
      <p><label for="f_GenHealthObesityDetails">Gen Health Obesity Details</label> <input type="text" id="f_GenHealthObesityDetails" data-f="GenHealthObesityDetails" /></p>
      <p><input type="checkbox" id="f_GenHealthOther" data-f="GenHealthOther" data-t="b" /> <label for="f_GenHealthOther">Gen Health Other</label></p>
      <p><label for="f_GenHealthOtherDetails">Gen Health Other Details</label> <input type="text" id="f_GenHealthOtherDetails" data-f="GenHealthOtherDetails" /></p>
      <p><input type="checkbox" id="f_StayAfterSurgCurrentHome" data-f="StayAfterSurgCurrentHome" data-t="b" /> <label for="f_StayAfterSurgCurrentHome">Stay After Surg Current Home</label></p>
      <p><input type="checkbox" id="f_StayAfterSurgUnknonw" data-f="StayAfterSurgUnknonw" data-t="b" /> <label for="f_StayAfterSurgUnknonw">Stay After Surg Unknonw</label></p>
      <p><input type="checkbox" id="f_StayAfterSurgOther" data-f="StayAfterSurgOther" data-t="b" /> <label for="f_StayAfterSurgOther">Stay After Surg Other</label></p>
      <p><label for="f_StayAfterSurgOtherDetails">Stay After Surg Other Details</label> <input type="text" id="f_StayAfterSurgOtherDetails" data-f="StayAfterSurgOtherDetails" /></p>
      <p><input type="checkbox" id="f_SupportUnsure" data-f="SupportUnsure" data-t="b" /> <label for="f_SupportUnsure">Support Unsure</label></p>
      <p><input type="checkbox" id="f_SupportLiveInPerson" data-f="SupportLiveInPerson" data-t="b" /> <label for="f_SupportLiveInPerson">Support Live In Person</label></p>
      <p><input type="checkbox" id="f_SupportLiveInWithHygiene" data-f="SupportLiveInWithHygiene" data-t="b" /> <label for="f_SupportLiveInWithHygiene">Support Live In With Hygiene</label></p>
      <p><input type="checkbox" id="f_SupportLiveInWithMealPrep" data-f="SupportLiveInWithMealPrep" data-t="b" /> <label for="f_SupportLiveInWithMealPrep">Support Live In With Meal Prep</label></p>
      <p><input type="checkbox" id="f_SupportLiveInWithHomeCare" data-f="SupportLiveInWithHomeCare" data-t="b" /> <label for="f_SupportLiveInWithHomeCare">Support Live In With Home Care</label></p>
      <p><input type="checkbox" id="f_SupportLiveInWithYardCare" data-f="SupportLiveInWithYardCare" data-t="b" /> <label for="f_SupportLiveInWithYardCare">Support Live In With Yard Care</label></p>
      <p><input type="checkbox" id="f_SupportLiveInWithPetCare" data-f="SupportLiveInWithPetCare" data-t="b" /> <label for="f_SupportLiveInWithPetCare">Support Live In With Pet Care</label></p>
      <p><input type="checkbox" id="f_SupportLiveInWithNecessaryErrands" data-f="SupportLiveInWithNecessaryErrands" data-t="b" /> <label for="f_SupportLiveInWithNecessaryErrands">Support Live In With Necessary Errands</label></p>
      <p><input type="checkbox" id="f_SupportLiveInConfirmedSupportYes" data-f="SupportLiveInConfirmedSupportYes" data-t="b" /> <label for="f_SupportLiveInConfirmedSupportYes">Support Live In Confirmed Support Yes</label></p>
      <p><input type="checkbox" id="f_SupportLiveInConfirmedSupportNo" data-f="SupportLiveInConfirmedSupportNo" data-t="b" /> <label for="f_SupportLiveInConfirmedSupportNo">Support Live In Confirmed Support No</label></p>
      <p><label for="f_SupportLiveInContactInfo">Support Live In Contact Info</label> <input type="text" id="f_SupportLiveInContactInfo" data-f="SupportLiveInContactInfo" /></p>
      <p><input type="checkbox" id="f_SupportVisiting" data-f="SupportVisiting" data-t="b" /> <label for="f_SupportVisiting">Support Visiting</label></p>
      <p><input type="checkbox" id="f_SupportVisitingWithHygeine" data-f="SupportVisitingWithHygeine" data-t="b" /> <label for="f_SupportVisitingWithHygeine">Support Visiting With Hygeine</label></p>
      <p><input type="checkbox" id="f_SupportVisitingWithMealPrep" data-f="SupportVisitingWithMealPrep" data-t="b" /> <label for="f_SupportVisitingWithMealPrep">Support Visiting With Meal Prep</label></p>
      <p><input type="checkbox" id="f_SupportVisitingWithHomeCare" data-f="SupportVisitingWithHomeCare" data-t="b" /> <label for="f_SupportVisitingWithHomeCare">Support Visiting With Home Care</label></p>
      <p><input type="checkbox" id="f_SupportVisitingWithYardCare" data-f="SupportVisitingWithYardCare" data-t="b" /> <label for="f_SupportVisitingWithYardCare">Support Visiting With Yard Care</label></p>
      <p><input type="checkbox" id="f_SupportVisitingWithPetCare" data-f="SupportVisitingWithPetCare" data-t="b" /> <label for="f_SupportVisitingWithPetCare">Support Visiting With Pet Care</label></p>
      <p><input type="checkbox" id="f_SupportVisitingWithNecessaryErrands" data-f="SupportVisitingWithNecessaryErrands" data-t="b" /> <label for="f_SupportVisitingWithNecessaryErrands">Support Visiting With Necessary Errands</label></p>
      <p><input type="checkbox" id="f_SupportVisitingConfirmedSupportYes" data-f="SupportVisitingConfirmedSupportYes" data-t="b" /> <label for="f_SupportVisitingConfirmedSupportYes">Support Visiting Confirmed Support Yes</label></p>
      <p><input type="checkbox" id="f_SupportVisitingConfirmedSupportNo" data-f="SupportVisitingConfirmedSupportNo" data-t="b" /> <label for="f_SupportVisitingConfirmedSupportNo">Support Visiting Confirmed Support No</label></p>
      <p><label for="f_SupportVisitingContactInfo">Support Visiting Contact Info</label> <input type="text" id="f_SupportVisitingContactInfo" data-f="SupportVisitingContactInfo" /></p>
      <p><input type="checkbox" id="f_SupportAssistLivingFacil" data-f="SupportAssistLivingFacil" data-t="b" /> <label for="f_SupportAssistLivingFacil">Support Assist Living Facil</label></p>
      <p><input type="checkbox" id="f_SupportAssistLivingFacilWithHygiene" data-f="SupportAssistLivingFacilWithHygiene" data-t="b" /> <label for="f_SupportAssistLivingFacilWithHygiene">Support Assist Living Facil With Hygiene</label></p>
      <p><input type="checkbox" id="f_SupportAssistLivingFacilWithMealPrep" data-f="SupportAssistLivingFacilWithMealPrep" data-t="b" /> <label for="f_SupportAssistLivingFacilWithMealPrep">Support Assist Living Facil With Meal Prep</label></p>
      <p><input type="checkbox" id="f_SupportAssistLivingFacilWithHomeCare" data-f="SupportAssistLivingFacilWithHomeCare" data-t="b" /> <label for="f_SupportAssistLivingFacilWithHomeCare">Support Assist Living Facil With Home Care</label></p>
      <p><input type="checkbox" id="f_SupportAssistLivingFacilWithYardCare" data-f="SupportAssistLivingFacilWithYardCare" data-t="b" /> <label for="f_SupportAssistLivingFacilWithYardCare">Support Assist Living Facil With Yard Care</label></p>
      <p><input type="checkbox" id="f_SupportAssistLivingFacilWithPetCare" data-f="SupportAssistLivingFacilWithPetCare" data-t="b" /> <label for="f_SupportAssistLivingFacilWithPetCare">Support Assist Living Facil With Pet Care</label></p>
      <p><input type="checkbox" id="f_SupportAssistLivingFacilWithNecessaryErrands" data-f="SupportAssistLivingFacilWithNecessaryErrands" data-t="b" /> <label for="f_SupportAssistLivingFacilWithNecessaryErrands">Support Assist Living Facil With Necessary Errands</label></p>
      <p><input type="checkbox" id="f_SupportAssistLivingFacilConfirmedYes" data-f="SupportAssistLivingFacilConfirmedYes" data-t="b" /> <label for="f_SupportAssistLivingFacilConfirmedYes">Support Assist Living Facil Confirmed Yes</label></p>
      <p><input type="checkbox" id="f_SupportAssistLivingFacilConfirmedNo" data-f="SupportAssistLivingFacilConfirmedNo" data-t="b" /> <label for="f_SupportAssistLivingFacilConfirmedNo">Support Assist Living Facil Confirmed No</label></p>
      <p><label for="f_SupportAssistLivingFacilContactInfo">Support Assist Living Facil Contact Info</label> <input type="text" id="f_SupportAssistLivingFacilContactInfo" data-f="SupportAssistLivingFacilContactInfo" /></p>
      <p><input type="checkbox" id="f_SupportOther" data-f="SupportOther" data-t="b" /> <label for="f_SupportOther">Support Other</label></p>
      <p><label for="f_SupportOtherDetails">Support Other Details</label> <input type="text" id="f_SupportOtherDetails" data-f="SupportOtherDetails" /></p>
      <p><input type="checkbox" id="f_SupportOtherConfirmedYes" data-f="SupportOtherConfirmedYes" data-t="b" /> <label for="f_SupportOtherConfirmedYes">Support Other Confirmed Yes</label></p>
      <p><input type="checkbox" id="f_SupportOtherConfirmedNo" data-f="SupportOtherConfirmedNo" data-t="b" /> <label for="f_SupportOtherConfirmedNo">Support Other Confirmed No</label></p>
      <p><label for="f_SupportOtherContactInfo">Support Other Contact Info</label> <input type="text" id="f_SupportOtherContactInfo" data-f="SupportOtherContactInfo" /></p>
      <p><input type="checkbox" id="f_AccessLevelBasementStairsNoRailingsNo" data-f="AccessLevelBasementStairsNoRailingsNo" data-t="b" /> <label for="f_AccessLevelBasementStairsNoRailingsNo">Access Level Basement Stairs No Railings No</label></p>
      <p><input type="checkbox" id="f_AccessLevelBasementStairsYesRailingsNo" data-f="AccessLevelBasementStairsYesRailingsNo" data-t="b" /> <label for="f_AccessLevelBasementStairsYesRailingsNo">Access Level Basement Stairs Yes Railings No</label></p>
      <p><input type="checkbox" id="f_AccessLevelBasementStairsYesRailingsBoth" data-f="AccessLevelBasementStairsYesRailingsBoth" data-t="b" /> <label for="f_AccessLevelBasementStairsYesRailingsBoth">Access Level Basement Stairs Yes Railings Both</label></p>
      <p><input type="checkbox" id="f_AccessLevelBasementStairsYesRailingsRight" data-f="AccessLevelBasementStairsYesRailingsRight" data-t="b" /> <label for="f_AccessLevelBasementStairsYesRailingsRight">Access Level Basement Stairs Yes Railings Right</label></p>
      <p><input type="checkbox" id="f_AccessLevelBasementStairsYesRailingsLeft" data-f="AccessLevelBasementStairsYesRailingsLeft" data-t="b" /> <label for="f_AccessLevelBasementStairsYesRailingsLeft">Access Level Basement Stairs Yes Railings Left</label></p>
      <p><label for="f_AccessLevelBasementStairsCount">Access Level Basement Stairs Count</label> <input type="text" id="f_AccessLevelBasementStairsCount" data-f="AccessLevelBasementStairsCount" /></p>
      <p><input type="checkbox" id="f_AccessLevelMainStairsNoRailingsNo" data-f="AccessLevelMainStairsNoRailingsNo" data-t="b" /> <label for="f_AccessLevelMainStairsNoRailingsNo">Access Level Main Stairs No Railings No</label></p>
      <p><input type="checkbox" id="f_AccessLevelMainStairsYesRailingsNo" data-f="AccessLevelMainStairsYesRailingsNo" data-t="b" /> <label for="f_AccessLevelMainStairsYesRailingsNo">Access Level Main Stairs Yes Railings No</label></p>
      <p><input type="checkbox" id="f_AccessLevelMainStairsYesRailingsBoth" data-f="AccessLevelMainStairsYesRailingsBoth" data-t="b" /> <label for="f_AccessLevelMainStairsYesRailingsBoth">Access Level Main Stairs Yes Railings Both</label></p>
      <p><input type="checkbox" id="f_AccessLevelMainStairsYesRailingsRight" data-f="AccessLevelMainStairsYesRailingsRight" data-t="b" /> <label for="f_AccessLevelMainStairsYesRailingsRight">Access Level Main Stairs Yes Railings Right</label></p>
      <p><input type="checkbox" id="f_AccessLevelMainStairsYesRailingsLeft" data-f="AccessLevelMainStairsYesRailingsLeft" data-t="b" /> <label for="f_AccessLevelMainStairsYesRailingsLeft">Access Level Main Stairs Yes Railings Left</label></p>
      <p><label for="f_AccessLevelMainStairsCount">Access Level Main Stairs Count</label> <input type="text" id="f_AccessLevelMainStairsCount" data-f="AccessLevelMainStairsCount" /></p>
      <p><input type="checkbox" id="f_AccessLevelUpperStairsNoRailingsNo" data-f="AccessLevelUpperStairsNoRailingsNo" data-t="b" /> <label for="f_AccessLevelUpperStairsNoRailingsNo">Access Level Upper Stairs No Railings No</label></p>
      <p><input type="checkbox" id="f_AccessLevelUpperStairsYesRailingsNo" data-f="AccessLevelUpperStairsYesRailingsNo" data-t="b" /> <label for="f_AccessLevelUpperStairsYesRailingsNo">Access Level Upper Stairs Yes Railings No</label></p>
      <p><input type="checkbox" id="f_AccessLevelUpperStairsYesRailingsBoth" data-f="AccessLevelUpperStairsYesRailingsBoth" data-t="b" /> <label for="f_AccessLevelUpperStairsYesRailingsBoth">Access Level Upper Stairs Yes Railings Both</label></p>
      <p><input type="checkbox" id="f_AccessLevelUpperStairsYesRailingsRight" data-f="AccessLevelUpperStairsYesRailingsRight" data-t="b" /> <label for="f_AccessLevelUpperStairsYesRailingsRight">Access Level Upper Stairs Yes Railings Right</label></p>
      <p><input type="checkbox" id="f_AccessLevelUpperStairsYesRailingsLeft" data-f="AccessLevelUpperStairsYesRailingsLeft" data-t="b" /> <label for="f_AccessLevelUpperStairsYesRailingsLeft">Access Level Upper Stairs Yes Railings Left</label></p>
      <p><label for="f_AccessLevelUpperStairsCount">Access Level Upper Stairs Count</label> <input type="text" id="f_AccessLevelUpperStairsCount" data-f="AccessLevelUpperStairsCount" /></p>
      <p><input type="checkbox" id="f_AccessLevelOtherStairsNoRailingsNo" data-f="AccessLevelOtherStairsNoRailingsNo" data-t="b" /> <label for="f_AccessLevelOtherStairsNoRailingsNo">Access Level Other Stairs No Railings No</label></p>
      <p><input type="checkbox" id="f_AccessLevelOtherStairsYesRailingsNo" data-f="AccessLevelOtherStairsYesRailingsNo" data-t="b" /> <label for="f_AccessLevelOtherStairsYesRailingsNo">Access Level Other Stairs Yes Railings No</label></p>
      <p><input type="checkbox" id="f_AccessLevelOtherStairsYesRailingsBoth" data-f="AccessLevelOtherStairsYesRailingsBoth" data-t="b" /> <label for="f_AccessLevelOtherStairsYesRailingsBoth">Access Level Other Stairs Yes Railings Both</label></p>
      <p><input type="checkbox" id="f_AccessLevelOtherStairsYesRailingsRight" data-f="AccessLevelOtherStairsYesRailingsRight" data-t="b" /> <label for="f_AccessLevelOtherStairsYesRailingsRight">Access Level Other Stairs Yes Railings Right</label></p>
      <p><input type="checkbox" id="f_AccessLevelOtherStairsYesRailingsLeft" data-f="AccessLevelOtherStairsYesRailingsLeft" data-t="b" /> <label for="f_AccessLevelOtherStairsYesRailingsLeft">Access Level Other Stairs Yes Railings Left</label></p>
      <p><label for="f_AccessLevelOtherStairsCount">Access Level Other Stairs Count</label> <input type="text" id="f_AccessLevelOtherStairsCount" data-f="AccessLevelOtherStairsCount" /></p>
      <p><input type="checkbox" id="f_LivingStructOneLevelYes" data-f="LivingStructOneLevelYes" data-t="b" /> <label for="f_LivingStructOneLevelYes">Living Struct One Level Yes</label></p>
      <p><input type="checkbox" id="f_LivingStructOneLevelNo" data-f="LivingStructOneLevelNo" data-t="b" /> <label for="f_LivingStructOneLevelNo">Living Struct One Level No</label></p>
      <p><input type="checkbox" id="f_LivingStructApartmentOrCondo" data-f="LivingStructApartmentOrCondo" data-t="b" /> <label for="f_LivingStructApartmentOrCondo">Living Struct Apartment Or Condo</label></p>
      <p><input type="checkbox" id="f_LivingStructAssistLiving" data-f="LivingStructAssistLiving" data-t="b" /> <label for="f_LivingStructAssistLiving">Living Struct Assist Living</label></p>
      <p><input type="checkbox" id="f_LivingStructHouse" data-f="LivingStructHouse" data-t="b" /> <label for="f_LivingStructHouse">Living Struct House</label></p>
      <p><input type="checkbox" id="f_LivingStructOther" data-f="LivingStructOther" data-t="b" /> <label for="f_LivingStructOther">Living Struct Other</label></p>
      <p><label for="f_LivingStructOtherDetails">Living Struct Other Details</label> <input type="text" id="f_LivingStructOtherDetails" data-f="LivingStructOtherDetails" /></p>
      <p><input type="checkbox" id="f_EnterStructStairs" data-f="EnterStructStairs" data-t="b" /> <label for="f_EnterStructStairs">Enter Struct Stairs</label></p>
      <p><label for="f_EnterStructStairsCount">Enter Struct Stairs Count</label> <input type="text" id="f_EnterStructStairsCount" data-f="EnterStructStairsCount" /></p>
      <p><input type="checkbox" id="f_EnterStructStairsHaveRailingsYesOnlyLeft" data-f="EnterStructStairsHaveRailingsYesOnlyLeft" data-t="b" /> <label for="f_EnterStructStairsHaveRailingsYesOnlyLeft">Enter Struct Stairs Have Railings Yes Only Left</label></p>
      <p><input type="checkbox" id="f_EnterStructStairsHaveRailingsYesOnlyRight" data-f="EnterStructStairsHaveRailingsYesOnlyRight" data-t="b" /> <label for="f_EnterStructStairsHaveRailingsYesOnlyRight">Enter Struct Stairs Have Railings Yes Only Right</label></p>
      <p><input type="checkbox" id="f_EnterStructStairsHaveRailingsYesBoth" data-f="EnterStructStairsHaveRailingsYesBoth" data-t="b" /> <label for="f_EnterStructStairsHaveRailingsYesBoth">Enter Struct Stairs Have Railings Yes Both</label></p>
      <p><input type="checkbox" id="f_EnterStructStairsHaveRailingsNo" data-f="EnterStructStairsHaveRailingsNo" data-t="b" /> <label for="f_EnterStructStairsHaveRailingsNo">Enter Struct Stairs Have Railings No</label></p>
      <p><input type="checkbox" id="f_EnterStructRamp" data-f="EnterStructRamp" data-t="b" /> <label for="f_EnterStructRamp">Enter Struct Ramp</label></p>
      <p><input type="checkbox" id="f_EnterStructElevator" data-f="EnterStructElevator" data-t="b" /> <label for="f_EnterStructElevator">Enter Struct Elevator</label></p>
      <p><input type="checkbox" id="f_ToiletingAidNone" data-f="ToiletingAidNone" data-t="b" /> <label for="f_ToiletingAidNone">Toileting Aid None</label></p>
      <p><input type="checkbox" id="f_ToiletingAidGrabBars" data-f="ToiletingAidGrabBars" data-t="b" /> <label for="f_ToiletingAidGrabBars">Toileting Aid Grab Bars</label></p>
      <p><input type="checkbox" id="f_ToiletingAidComfortHeight" data-f="ToiletingAidComfortHeight" data-t="b" /> <label for="f_ToiletingAidComfortHeight">Toileting Aid Comfort Height</label></p>
      <p><input type="checkbox" id="f_ToiletingAidRaisedToiletSeat" data-f="ToiletingAidRaisedToiletSeat" data-t="b" /> <label for="f_ToiletingAidRaisedToiletSeat">Toileting Aid Raised Toilet Seat</label></p>
      <p><input type="checkbox" id="f_ToiletingAidRaisedToiletSeatWithArms" data-f="ToiletingAidRaisedToiletSeatWithArms" data-t="b" /> <label for="f_ToiletingAidRaisedToiletSeatWithArms">Toileting Aid Raised Toilet Seat With Arms</label></p>
      <p><input type="checkbox" id="f_ToiletingAidToiletFrame" data-f="ToiletingAidToiletFrame" data-t="b" /> <label for="f_ToiletingAidToiletFrame">Toileting Aid Toilet Frame</label></p>
      <p><input type="checkbox" id="f_ToiletingAidCommodeChairOverToilet" data-f="ToiletingAidCommodeChairOverToilet" data-t="b" /> <label for="f_ToiletingAidCommodeChairOverToilet">Toileting Aid Commode Chair Over Toilet</label></p>
      <p><input type="checkbox" id="f_ToiletingAidCommodeChairFreeStandWithWheels" data-f="ToiletingAidCommodeChairFreeStandWithWheels" data-t="b" /> <label for="f_ToiletingAidCommodeChairFreeStandWithWheels">Toileting Aid Commode Chair Free Stand With Wheels</label></p>
      <p><input type="checkbox" id="f_ToiletingAidCommodeChairFreeStandWithOutWheels" data-f="ToiletingAidCommodeChairFreeStandWithOutWheels" data-t="b" /> <label for="f_ToiletingAidCommodeChairFreeStandWithOutWheels">Toileting Aid Commode Chair Free Stand With Out Wheels</label></p>
      <p><input type="checkbox" id="f_ShowerTypeStandardNoCurtainsNoSlidingDoor" data-f="ShowerTypeStandardNoCurtainsNoSlidingDoor" data-t="b" /> <label for="f_ShowerTypeStandardNoCurtainsNoSlidingDoor">Shower Type Standard No Curtains No Sliding Door</label></p>
      <p><input type="checkbox" id="f_ShowerTypeStandardCurtainsYes" data-f="ShowerTypeStandardCurtainsYes" data-t="b" /> <label for="f_ShowerTypeStandardCurtainsYes">Shower Type Standard Curtains Yes</label></p>
      <p><input type="checkbox" id="f_ShowerTypeStandardSlidingDoorsYes" data-f="ShowerTypeStandardSlidingDoorsYes" data-t="b" /> <label for="f_ShowerTypeStandardSlidingDoorsYes">Shower Type Standard Sliding Doors Yes</label></p>
      <p><input type="checkbox" id="f_ShowerTypeJacuzziOrSoakerTub" data-f="ShowerTypeJacuzziOrSoakerTub" data-t="b" /> <label for="f_ShowerTypeJacuzziOrSoakerTub">Shower Type Jacuzzi Or Soaker Tub</label></p>
      <p><input type="checkbox" id="f_ShowerTypeStandard" data-f="ShowerTypeStandard" data-t="b" /> <label for="f_ShowerTypeStandard">Shower Type Standard</label></p>
      <p><input type="checkbox" id="f_ShowerTypeWalkIn" data-f="ShowerTypeWalkIn" data-t="b" /> <label for="f_ShowerTypeWalkIn">Shower Type Walk In</label></p>
      <p><input type="checkbox" id="f_ShowerTypeWalkInBuiltInSeatYes" data-f="ShowerTypeWalkInBuiltInSeatYes" data-t="b" /> <label for="f_ShowerTypeWalkInBuiltInSeatYes">Shower Type Walk In Built In Seat Yes</label></p>
      <p><input type="checkbox" id="f_ShowerTypeWalkInBuiltInSeatNo" data-f="ShowerTypeWalkInBuiltInSeatNo" data-t="b" /> <label for="f_ShowerTypeWalkInBuiltInSeatNo">Shower Type Walk In Built In Seat No</label></p>
      <p><input type="checkbox" id="f_ShowerTypeWalkInShowerSlidingDoorAndCurtainsNone" data-f="ShowerTypeWalkInShowerSlidingDoorAndCurtainsNone" data-t="b" /> <label for="f_ShowerTypeWalkInShowerSlidingDoorAndCurtainsNone">Shower Type Walk In Shower Sliding Door And Curtains None</label></p>
      <p><input type="checkbox" id="f_ShowerTypeWalkInShowerSlidingDoorsYes" data-f="ShowerTypeWalkInShowerSlidingDoorsYes" data-t="b" /> <label for="f_ShowerTypeWalkInShowerSlidingDoorsYes">Shower Type Walk In Shower Sliding Doors Yes</label></p>
      <p><input type="checkbox" id="f_ShowerTypeWalkInShowerCurtainsYes" data-f="ShowerTypeWalkInShowerCurtainsYes" data-t="b" /> <label for="f_ShowerTypeWalkInShowerCurtainsYes">Shower Type Walk In Shower Curtains Yes</label></p>
      <p><input type="checkbox" id="f_ShowerTypeWalkInTub" data-f="ShowerTypeWalkInTub" data-t="b" /> <label for="f_ShowerTypeWalkInTub">Shower Type Walk In Tub</label></p>
      <p><input type="checkbox" id="f_ShowerTypeWalkInTubBuiltInSeatYes" data-f="ShowerTypeWalkInTubBuiltInSeatYes" data-t="b" /> <label for="f_ShowerTypeWalkInTubBuiltInSeatYes">Shower Type Walk In Tub Built In Seat Yes</label></p>
      <p><input type="checkbox" id="f_ShowerTypeWalkInTubBuiltInSeatNo" data-f="ShowerTypeWalkInTubBuiltInSeatNo" data-t="b" /> <label for="f_ShowerTypeWalkInTubBuiltInSeatNo">Shower Type Walk In Tub Built In Seat No</label></p>
      <p><input type="checkbox" id="f_AccessLevelBasement" data-f="AccessLevelBasement" data-t="b" /> <label for="f_AccessLevelBasement">Access Level Basement</label></p>
      <p><input type="checkbox" id="f_AccessLevelMain" data-f="AccessLevelMain" data-t="b" /> <label for="f_AccessLevelMain">Access Level Main</label></p>
      <p><input type="checkbox" id="f_AccessLevelUpper" data-f="AccessLevelUpper" data-t="b" /> <label for="f_AccessLevelUpper">Access Level Upper</label></p>
      <p><input type="checkbox" id="f_AccessLevelOther" data-f="AccessLevelOther" data-t="b" /> <label for="f_AccessLevelOther">Access Level Other</label></p>
      <p><label for="f_AccessLevelOtherDetails">Access Level Other Details</label> <input type="text" id="f_AccessLevelOtherDetails" data-f="AccessLevelOtherDetails" /></p>
      <p><label for="f_AccessLevelStairsCount">Access Level Stairs Count</label> <input type="text" id="f_AccessLevelStairsCount" data-f="AccessLevelStairsCount" /></p>
      <p><input type="checkbox" id="f_MobilityAidNone" data-f="MobilityAidNone" data-t="b" /> <label for="f_MobilityAidNone">Mobility Aid None</label></p>
      <p><input type="checkbox" id="f_MobilityAidCrutches" data-f="MobilityAidCrutches" data-t="b" /> <label for="f_MobilityAidCrutches">Mobility Aid Crutches</label></p>
      <p><input type="checkbox" id="f_MobilityAidWalkerNoWheels" data-f="MobilityAidWalkerNoWheels" data-t="b" /> <label for="f_MobilityAidWalkerNoWheels">Mobility Aid Walker No Wheels</label></p>
      <p><input type="checkbox" id="f_MobilityAidCane" data-f="MobilityAidCane" data-t="b" /> <label for="f_MobilityAidCane">Mobility Aid Cane</label></p>
      <p><input type="checkbox" id="f_MobilityAidQuadProngCane" data-f="MobilityAidQuadProngCane" data-t="b" /> <label for="f_MobilityAidQuadProngCane">Mobility Aid Quad Prong Cane</label></p>
      <p><input type="checkbox" id="f_MobilityAidWheelChair" data-f="MobilityAidWheelChair" data-t="b" /> <label for="f_MobilityAidWheelChair">Mobility Aid Wheel Chair</label></p>
      <p><input type="checkbox" id="f_MobilityAidWalker2Wheels" data-f="MobilityAidWalker2Wheels" data-t="b" /> <label for="f_MobilityAidWalker2Wheels">Mobility Aid Walker2 Wheels</label></p>
      <p><input type="checkbox" id="f_MobilityAidCrutchesUsing" data-f="MobilityAidCrutchesUsing" data-t="b" /> <label for="f_MobilityAidCrutchesUsing">Mobility Aid Crutches Using</label></p>
      <p><input type="checkbox" id="f_MobilityAidWalkerNoWheelsUsing" data-f="MobilityAidWalkerNoWheelsUsing" data-t="b" /> <label for="f_MobilityAidWalkerNoWheelsUsing">Mobility Aid Walker No Wheels Using</label></p>
      <p><input type="checkbox" id="f_MobilityAidCaneUsing" data-f="MobilityAidCaneUsing" data-t="b" /> <label for="f_MobilityAidCaneUsing">Mobility Aid Cane Using</label></p>
      <p><input type="checkbox" id="f_MobilityAidQuadProngCaneUsing" data-f="MobilityAidQuadProngCaneUsing" data-t="b" /> <label for="f_MobilityAidQuadProngCaneUsing">Mobility Aid Quad Prong Cane Using</label></p>
      <p><input type="checkbox" id="f_MobilityAidWheelChairUsing" data-f="MobilityAidWheelChairUsing" data-t="b" /> <label for="f_MobilityAidWheelChairUsing">Mobility Aid Wheel Chair Using</label></p>
      <p><input type="checkbox" id="f_MobilityAidWalker2WheelsUsing" data-f="MobilityAidWalker2WheelsUsing" data-t="b" /> <label for="f_MobilityAidWalker2WheelsUsing">Mobility Aid Walker2 Wheels Using</label></p>
      <p><input type="checkbox" id="f_ConcernsYes" data-f="ConcernsYes" data-t="b" /> <label for="f_ConcernsYes">Concerns Yes</label></p>
      <p><label for="f_ConcernsDetails">Concerns Details</label> <input type="text" id="f_ConcernsDetails" data-f="ConcernsDetails" /></p>
      <p><input type="checkbox" id="f_ConcernsNo" data-f="ConcernsNo" data-t="b" /> <label for="f_ConcernsNo">Concerns No</label></p>
      <p><input type="checkbox" id="f_rbShowerTypeStandardSlidingDoorRemovableTracksYes" data-f="rbShowerTypeStandardSlidingDoorRemovableTracksYes" data-t="b" /> <label for="f_rbShowerTypeStandardSlidingDoorRemovableTracksYes">rb Shower Type Standard Sliding Door Removable Tracks Yes</label></p>
      <p><input type="checkbox" id="f_rbShowerTypeStandardSlidingDoorRemovableTracksNo" data-f="rbShowerTypeStandardSlidingDoorRemovableTracksNo" data-t="b" /> <label for="f_rbShowerTypeStandardSlidingDoorRemovableTracksNo">rb Shower Type Standard Sliding Door Removable Tracks No</label></p>
      <p><label for="f_txtShowerTypeWalkInBuiltInSeatHeight">txt Shower Type Walk In Built In Seat Height</label> <input type="text" id="f_txtShowerTypeWalkInBuiltInSeatHeight" data-f="txtShowerTypeWalkInBuiltInSeatHeight" /></p>
      <p><label for="f_txtShowerTypeWalkInTubBuiltInSeatHeight">txt Shower Type Walk In Tub Built In Seat Height</label> <input type="text" id="f_txtShowerTypeWalkInTubBuiltInSeatHeight" data-f="txtShowerTypeWalkInTubBuiltInSeatHeight" /></p>
      <p><input type="checkbox" id="f_AddtnlToolsMoreInfoYes" data-f="AddtnlToolsMoreInfoYes" data-t="b" /> <label for="f_AddtnlToolsMoreInfoYes">Addtnl Tools More Info Yes</label></p>
      <p><input type="checkbox" id="f_AddtnlToolsMoreInfoNo" data-f="AddtnlToolsMoreInfoNo" data-t="b" /> <label for="f_AddtnlToolsMoreInfoNo">Addtnl Tools More Info No</label></p>
      <p><input type="checkbox" id="f_NCIResourcesToSupportRecovery" data-f="NCIResourcesToSupportRecovery" data-t="b" /> <label for="f_NCIResourcesToSupportRecovery">NCIResources To Support Recovery</label></p>
      <p><input type="checkbox" id="f_NCITypeOfResidence" data-f="NCITypeOfResidence" data-t="b" /> <label for="f_NCITypeOfResidence">NCIType Of Residence</label></p>
      <p><input type="checkbox" id="f_NCIHomeHealthEquipment" data-f="NCIHomeHealthEquipment" data-t="b" /> <label for="f_NCIHomeHealthEquipment">NCIHome Health Equipment</label></p>
      <p><input type="checkbox" id="f_NCIPatientConcerns" data-f="NCIPatientConcerns" data-t="b" /> <label for="f_NCIPatientConcerns">NCIPatient Concerns</label></p>
      <p><label for="f_AltRecommendationsResourcesToSupportRecovery">Alt Recommendations Resources To Support Recovery</label> <input type="text" id="f_AltRecommendationsResourcesToSupportRecovery" data-f="AltRecommendationsResourcesToSupportRecovery" /></p>
      <p><label for="f_AltRecommendationsTypeOfResidence">Alt Recommendations Type Of Residence</label> <input type="text" id="f_AltRecommendationsTypeOfResidence" data-f="AltRecommendationsTypeOfResidence" /></p>
      <p><label for="f_AltRecommendationsHomeHealthEquipment">Alt Recommendations Home Health Equipment</label> <input type="text" id="f_AltRecommendationsHomeHealthEquipment" data-f="AltRecommendationsHomeHealthEquipment" /></p>
      <p><label for="f_AltRecommendationsPatientConcerns">Alt Recommendations Patient Concerns</label> <input type="text" id="f_AltRecommendationsPatientConcerns" data-f="AltRecommendationsPatientConcerns" /></p>
      <p><input type="checkbox" id="f_RequestParkingPermitYes" data-f="RequestParkingPermitYes" data-t="b" /> <label for="f_RequestParkingPermitYes">Request Parking Permit Yes</label></p>
      <p><input type="checkbox" id="f_RequestParkingPermitNo" data-f="RequestParkingPermitNo" data-t="b" /> <label for="f_RequestParkingPermitNo">Request Parking Permit No</label></p>
      <p><label for="f_RecommendationsDate">Recommendations Date</label> <input type="text" id="f_RecommendationsDate" data-f="RecommendationsDate" /></p>
      <p><input type="checkbox" id="f_cbInterventionSelfReview" data-f="cbInterventionSelfReview" data-t="b" /> <label for="f_cbInterventionSelfReview">cb Intervention Self Review</label></p>
      <p><input type="checkbox" id="f_cbInterventionOEducationGroup" data-f="cbInterventionOEducationGroup" data-t="b" /> <label for="f_cbInterventionOEducationGroup">cb Intervention OEducation Group</label></p>
      <p><label for="f_txtInterventionOEducationGroup">txt Intervention OEducation Group</label> <input type="text" id="f_txtInterventionOEducationGroup" data-f="txtInterventionOEducationGroup" /></p>
      <p><input type="checkbox" id="f_rbInterventionOEducationGroupVirtual" data-f="rbInterventionOEducationGroupVirtual" data-t="b" /> <label for="f_rbInterventionOEducationGroupVirtual">rb Intervention OEducation Group Virtual</label></p>
      <p><input type="checkbox" id="f_rbInterventionOEducationGroupFaceToFace" data-f="rbInterventionOEducationGroupFaceToFace" data-t="b" /> <label for="f_rbInterventionOEducationGroupFaceToFace">rb Intervention OEducation Group Face To Face</label></p>
      <p><input type="checkbox" id="f_rbInterventionOEducationGroupTelephone" data-f="rbInterventionOEducationGroupTelephone" data-t="b" /> <label for="f_rbInterventionOEducationGroupTelephone">rb Intervention OEducation Group Telephone</label></p>
      <p><input type="checkbox" id="f_cbInterventionOTCAppointment" data-f="cbInterventionOTCAppointment" data-t="b" /> <label for="f_cbInterventionOTCAppointment">cb Intervention OTCAppointment</label></p>
      <p><label for="f_txtInterventionOTCAppointmentDate">txt Intervention OTCAppointment Date</label> <input type="text" id="f_txtInterventionOTCAppointmentDate" data-f="txtInterventionOTCAppointmentDate" /></p>
      <p><input type="checkbox" id="f_rbInterventionOTCAppointmentVirtual" data-f="rbInterventionOTCAppointmentVirtual" data-t="b" /> <label for="f_rbInterventionOTCAppointmentVirtual">rb Intervention OTCAppointment Virtual</label></p>
      <p><input type="checkbox" id="f_rbInterventionOTCAppointmentFaceToFace" data-f="rbInterventionOTCAppointmentFaceToFace" data-t="b" /> <label for="f_rbInterventionOTCAppointmentFaceToFace">rb Intervention OTCAppointment Face To Face</label></p>
      <p><input type="checkbox" id="f_rbInterventionOTCAppointmentTelephone" data-f="rbInterventionOTCAppointmentTelephone" data-t="b" /> <label for="f_rbInterventionOTCAppointmentTelephone">rb Intervention OTCAppointment Telephone</label></p>
      <p><input type="checkbox" id="f_rbInterventionOTCAppointmentConsentVerbal" data-f="rbInterventionOTCAppointmentConsentVerbal" data-t="b" /> <label for="f_rbInterventionOTCAppointmentConsentVerbal">rb Intervention OTCAppointment Consent Verbal</label></p>
      <p><input type="checkbox" id="f_rbInterventionOTCAppointmentConsentWritten" data-f="rbInterventionOTCAppointmentConsentWritten" data-t="b" /> <label for="f_rbInterventionOTCAppointmentConsentWritten">rb Intervention OTCAppointment Consent Written</label></p>
      <p><input type="checkbox" id="f_cbInterventionCompletedRentPurchaseInfo" data-f="cbInterventionCompletedRentPurchaseInfo" data-t="b" /> <label for="f_cbInterventionCompletedRentPurchaseInfo">cb Intervention Completed Rent Purchase Info</label></p>
      <p><input type="checkbox" id="f_cbInterventionCompletedPrescriptionInsurance" data-f="cbInterventionCompletedPrescriptionInsurance" data-t="b" /> <label for="f_cbInterventionCompletedPrescriptionInsurance">cb Intervention Completed Prescription Insurance</label></p>
      <p><input type="checkbox" id="f_cbInterventionCompletedPrescriptionLoanEgency" data-f="cbInterventionCompletedPrescriptionLoanEgency" data-t="b" /> <label for="f_cbInterventionCompletedPrescriptionLoanEgency">cb Intervention Completed Prescription Loan Egency</label></p>
      <p><input type="checkbox" id="f_cbInterventionCompletedPrescriptionInsuranceRedCross" data-f="cbInterventionCompletedPrescriptionInsuranceRedCross" data-t="b" /> <label for="f_cbInterventionCompletedPrescriptionInsuranceRedCross">cb Intervention Completed Prescription Insurance Red Cross</label></p>
      <p><label for="f_txtInterventionCompletedPrescriptionInsuranceOther">txt Intervention Completed Prescription Insurance Other</label> <input type="text" id="f_txtInterventionCompletedPrescriptionInsuranceOther" data-f="txtInterventionCompletedPrescriptionInsuranceOther" /></p>
      <p><input type="checkbox" id="f_cbInterventionCompletedAppForDisabledParkingPermit" data-f="cbInterventionCompletedAppForDisabledParkingPermit" data-t="b" /> <label for="f_cbInterventionCompletedAppForDisabledParkingPermit">cb Intervention Completed App For Disabled Parking Permit</label></p>
      <p><label for="f_txtInterventionCompletedOther">txt Intervention Completed Other</label> <input type="text" id="f_txtInterventionCompletedOther" data-f="txtInterventionCompletedOther" /></p>
      <p><input type="checkbox" id="f_rbFollowUpNone" data-f="rbFollowUpNone" data-t="b" /> <label for="f_rbFollowUpNone">rb Follow Up None</label></p>
      <p><input type="checkbox" id="f_rbFollowUpRequired" data-f="rbFollowUpRequired" data-t="b" /> <label for="f_rbFollowUpRequired">rb Follow Up Required</label></p>
      <p><label for="f_txtFollowUpReason">txt Follow Up Reason</label> <input type="text" id="f_txtFollowUpReason" data-f="txtFollowUpReason" /></p>
      <p><label for="f_txtInterventionOTCAppointmentConsentDate">txt Intervention OTCAppointment Consent Date</label> <input type="text" id="f_txtInterventionOTCAppointmentConsentDate" data-f="txtInterventionOTCAppointmentConsentDate" /></p>
      <p><label for="f_txtInterventionOTCAppointmentConsentFrom">txt Intervention OTCAppointment Consent From</label> <input type="text" id="f_txtInterventionOTCAppointmentConsentFrom" data-f="txtInterventionOTCAppointmentConsentFrom" /></p>
      <p><button type="button" onclick="return soSubmit(true);">Save</button> <button type="button" onclick="return soSubmit(false);">Save draft</button></p>
    </div>
    <script type="text/javascript">
      // Saves the answers through the form's web method, as final or as a draft (then reopens the saved document), and loads a saved document's answers.
      function soWM(method, data) {
        var x = new XMLHttpRequest();
        x.open('POST', '<%= ResolveUrl("~/ws/utility.asmx/") %>' + method, false);
        x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
        x.send(JSON.stringify(data));
        if (x.status != 200) { alert('The form could not be saved: ' + x.responseText); return null; }
        return JSON.parse(x.responseText);
      }
      function soVal(id) { return parseInt(document.getElementById(id).value, 10) || -1; }
      function soIds() { return { DocumentId: soVal('<%= hfDocumentID.ClientID %>'), PatientId: soVal('<%= hfPatientID.ClientID %>'), ReferralId: soVal('<%= hfReferralID.ClientID %>'), PreOpId: soVal('<%= hfId.ClientID %>') }; }
      function soSubmit(isFinal) {
        var r = soIds(); r.IsFinal = isFinal; r.Answers = [];
        var f = document.querySelectorAll('#soAnswers [data-f]');
        for (var i = 0; i < f.length; i++) {
          var v = f[i].getAttribute('data-t') == 'b' ? (f[i].checked ? 'True' : 'False') : f[i].value;
          if (v !== '') r.Answers.push({ DbFieldId: f[i].getAttribute('data-f'), Value: v, SectionId: 'iInfo' });
        }
        var res = soWM('Submit_PreOpQuestionnaire', { request: r });
        if (res == null || res.d == null) return false;
        if (!(res.d.DocumentId > 0)) { alert('The form was not saved.'); return false; }
        var tn = /[?&]tn=([^&]*)/.exec(window.location.search);
        window.location.href = window.location.pathname + '?id=' + res.d.DocumentId + '&tn=' + (tn ? tn[1] : 'Document_' + res.d.DocumentId);
        return false;
      }
      (function () {
        var r = soIds();
        if (r.DocumentId <= 0) return;
        var res = soWM('Get_PreOpQuestionnaire', { request: r });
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


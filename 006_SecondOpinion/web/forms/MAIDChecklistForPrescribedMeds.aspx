<%@ Page Language="C#" Inherits="SecondOpinion.forms.MAIDChecklistForPrescribedMeds" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>MAID Checklist for Prescribed Medication</title></head>
<body>
  <form id="Form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="false" />
    <h1>MAID Checklist for Prescribed Medication</h1>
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
    <asp:HiddenField ID="hfToLocalTime" runat="server" />
    <div id="divLanguage" runat="server"></div>
    <div id="divTopBarEdit" runat="server">
      <asp:Literal ID="Literal306" runat="server" />
      <button type="button" id="btnEdit" runat="server">Edit</button>
    </div>
    <div id="divTopBarCancel" runat="server">
      <asp:Literal ID="Literal307" runat="server" />
      <button type="button" id="btnCancel" runat="server">Cancel</button>
    </div>
    <div id="divTopBarLock" runat="server">
      <asp:Literal ID="Literal309" runat="server" />
    <span id="lblLockedBy" runat="server"></span>
    <span id="lblLockedByDateTime" runat="server"></span>
      <button type="button" id="btnLock" runat="server">Lock</button>
    </div>
    <div id="divTopBarPrint" runat="server">
    </div>
    <span id="spanAuthorInfo" runat="server"></span>
    <span id="spanAuthor" runat="server"></span>
    <span id="spanAuthorCreateDt" runat="server"></span>
    <asp:Label runat="server" AssociatedControlID="lstParentCategory" Text="Parent Category" /> <asp:DropDownList ID="lstParentCategory" runat="server" /><br />
    <asp:Label runat="server" AssociatedControlID="txtNewCategory" Text="New Category" /> <asp:TextBox ID="txtNewCategory" runat="server" /><br />
    <asp:Label runat="server" AssociatedControlID="lstCategory" Text="Category" /> <asp:ListBox ID="lstCategory" runat="server" SelectionMode="Multiple" /><br />
    <asp:Label runat="server" AssociatedControlID="lstCategoryRemoved" Text="Category Removed" /> <asp:ListBox ID="lstCategoryRemoved" runat="server" SelectionMode="Multiple" /><br />
    <h2>Answers</h2>
    <div id="soAnswers">
      <p><label for="f_FirstAssessorName">First Assessor Name</label> <input type="text" id="f_FirstAssessorName" data-f="FirstAssessorName" /></p>
      <p><input type="checkbox" id="f_FirstAssessorPhysician" data-f="FirstAssessorPhysician" data-t="b" /> <label for="f_FirstAssessorPhysician">First Assessor Physician</label></p>
      <p><input type="checkbox" id="f_FirstAssessorNurse" data-f="FirstAssessorNurse" data-t="b" /> <label for="f_FirstAssessorNurse">First Assessor Nurse</label></p>
      <p><label for="f_SecondAssessorName">Second Assessor Name</label> <input type="text" id="f_SecondAssessorName" data-f="SecondAssessorName" /></p>
      <p><input type="checkbox" id="f_SecondAssessorPhysician" data-f="SecondAssessorPhysician" data-t="b" /> <label for="f_SecondAssessorPhysician">Second Assessor Physician</label></p>
      <p><input type="checkbox" id="f_SecondAssessorNurse" data-f="SecondAssessorNurse" data-t="b" /> <label for="f_SecondAssessorNurse">Second Assessor Nurse</label></p>
      <p><label for="f_ConsultingExpertName">Consulting Expert Name</label> <input type="text" id="f_ConsultingExpertName" data-f="ConsultingExpertName" /></p>
      <p><input type="checkbox" id="f_ConsultingExpertPhysician" data-f="ConsultingExpertPhysician" data-t="b" /> <label for="f_ConsultingExpertPhysician">Consulting Expert Physician</label></p>
      <p><input type="checkbox" id="f_ConsultingExpertNurse" data-f="ConsultingExpertNurse" data-t="b" /> <label for="f_ConsultingExpertNurse">Consulting Expert Nurse</label></p>
      <p><input type="checkbox" id="f_CLPatientRequestFormPresentYes" data-f="CLPatientRequestFormPresentYes" data-t="b" /> <label for="f_CLPatientRequestFormPresentYes">CLPatient Request Form Present Yes</label></p>
      <p><input type="checkbox" id="f_CLPatientRequestFormPresentNo" data-f="CLPatientRequestFormPresentNo" data-t="b" /> <label for="f_CLPatientRequestFormPresentNo">CLPatient Request Form Present No</label></p>
      <p><input type="checkbox" id="f_CLPatientRequestFormPresentNA" data-f="CLPatientRequestFormPresentNA" data-t="b" /> <label for="f_CLPatientRequestFormPresentNA">CLPatient Request Form Present NA</label></p>
      <p><input type="checkbox" id="f_CLAssessmentOfEligibilityFormPresentByFirstAssessorYes" data-f="CLAssessmentOfEligibilityFormPresentByFirstAssessorYes" data-t="b" /> <label for="f_CLAssessmentOfEligibilityFormPresentByFirstAssessorYes">CLAssessment Of Eligibility Form Present By First Assessor Yes</label></p>
      <p><input type="checkbox" id="f_CLAssessmentOfEligibilityFormPresentByFirstAssessorNo" data-f="CLAssessmentOfEligibilityFormPresentByFirstAssessorNo" data-t="b" /> <label for="f_CLAssessmentOfEligibilityFormPresentByFirstAssessorNo">CLAssessment Of Eligibility Form Present By First Assessor No</label></p>
      <p><input type="checkbox" id="f_CLAssessmentOfEligibilityFormPresentByFirstAssessorNA" data-f="CLAssessmentOfEligibilityFormPresentByFirstAssessorNA" data-t="b" /> <label for="f_CLAssessmentOfEligibilityFormPresentByFirstAssessorNA">CLAssessment Of Eligibility Form Present By First Assessor NA</label></p>
      <p><input type="checkbox" id="f_CLAssessmentOfEligibilityFormPresentBySecondAssessorYes" data-f="CLAssessmentOfEligibilityFormPresentBySecondAssessorYes" data-t="b" /> <label for="f_CLAssessmentOfEligibilityFormPresentBySecondAssessorYes">CLAssessment Of Eligibility Form Present By Second Assessor Yes</label></p>
      <p><input type="checkbox" id="f_CLAssessmentOfEligibilityFormPresentBySecondAssessorNo" data-f="CLAssessmentOfEligibilityFormPresentBySecondAssessorNo" data-t="b" /> <label for="f_CLAssessmentOfEligibilityFormPresentBySecondAssessorNo">CLAssessment Of Eligibility Form Present By Second Assessor No</label></p>
      <p><input type="checkbox" id="f_CLAssessmentOfEligibilityFormPresentBySecondAssessorNA" data-f="CLAssessmentOfEligibilityFormPresentBySecondAssessorNA" data-t="b" /> <label for="f_CLAssessmentOfEligibilityFormPresentBySecondAssessorNA">CLAssessment Of Eligibility Form Present By Second Assessor NA</label></p>
      <p><input type="checkbox" id="f_CLDeathNotReasonablyForeseeableYes" data-f="CLDeathNotReasonablyForeseeableYes" data-t="b" /> <label for="f_CLDeathNotReasonablyForeseeableYes">CLDeath Not Reasonably Foreseeable Yes</label></p>
      <p><input type="checkbox" id="f_CLDeathNotReasonablyForeseeableNo" data-f="CLDeathNotReasonablyForeseeableNo" data-t="b" /> <label for="f_CLDeathNotReasonablyForeseeableNo">CLDeath Not Reasonably Foreseeable No</label></p>
      <p><input type="checkbox" id="f_CLDeathNotReasonablyForeseeableNA" data-f="CLDeathNotReasonablyForeseeableNA" data-t="b" /> <label for="f_CLDeathNotReasonablyForeseeableNA">CLDeath Not Reasonably Foreseeable NA</label></p>
      <p><input type="checkbox" id="f_CLDeathNotReasonablyForeseeableAndNoExpertiseYes" data-f="CLDeathNotReasonablyForeseeableAndNoExpertiseYes" data-t="b" /> <label for="f_CLDeathNotReasonablyForeseeableAndNoExpertiseYes">CLDeath Not Reasonably Foreseeable And No Expertise Yes</label></p>
      <p><input type="checkbox" id="f_CLDeathNotReasonablyForeseeableAndNoExpertiseNo" data-f="CLDeathNotReasonablyForeseeableAndNoExpertiseNo" data-t="b" /> <label for="f_CLDeathNotReasonablyForeseeableAndNoExpertiseNo">CLDeath Not Reasonably Foreseeable And No Expertise No</label></p>
      <p><input type="checkbox" id="f_CLDeathNotReasonablyForeseeableAndNoExpertiseNA" data-f="CLDeathNotReasonablyForeseeableAndNoExpertiseNA" data-t="b" /> <label for="f_CLDeathNotReasonablyForeseeableAndNoExpertiseNA">CLDeath Not Reasonably Foreseeable And No Expertise NA</label></p>
      <p><input type="checkbox" id="f_CLPatientConsentFormPresentYes" data-f="CLPatientConsentFormPresentYes" data-t="b" /> <label for="f_CLPatientConsentFormPresentYes">CLPatient Consent Form Present Yes</label></p>
      <p><input type="checkbox" id="f_CLPatientConsentFormPresentNo" data-f="CLPatientConsentFormPresentNo" data-t="b" /> <label for="f_CLPatientConsentFormPresentNo">CLPatient Consent Form Present No</label></p>
      <p><input type="checkbox" id="f_CLPatientConsentFormPresentNA" data-f="CLPatientConsentFormPresentNA" data-t="b" /> <label for="f_CLPatientConsentFormPresentNA">CLPatient Consent Form Present NA</label></p>
      <p><input type="checkbox" id="f_CLPatientConsentFormPresentAndDeclarationOfEligibilityYes" data-f="CLPatientConsentFormPresentAndDeclarationOfEligibilityYes" data-t="b" /> <label for="f_CLPatientConsentFormPresentAndDeclarationOfEligibilityYes">CLPatient Consent Form Present And Declaration Of Eligibility Yes</label></p>
      <p><input type="checkbox" id="f_CLPatientConsentFormPresentAndDeclarationOfEligibilityNo" data-f="CLPatientConsentFormPresentAndDeclarationOfEligibilityNo" data-t="b" /> <label for="f_CLPatientConsentFormPresentAndDeclarationOfEligibilityNo">CLPatient Consent Form Present And Declaration Of Eligibility No</label></p>
      <p><input type="checkbox" id="f_CLPatientConsentFormPresentAndDeclarationOfEligibilityNA" data-f="CLPatientConsentFormPresentAndDeclarationOfEligibilityNA" data-t="b" /> <label for="f_CLPatientConsentFormPresentAndDeclarationOfEligibilityNA">CLPatient Consent Form Present And Declaration Of Eligibility NA</label></p>
      <p><input type="checkbox" id="f_CLWaiverOfFinalConsentPresentYes" data-f="CLWaiverOfFinalConsentPresentYes" data-t="b" /> <label for="f_CLWaiverOfFinalConsentPresentYes">CLWaiver Of Final Consent Present Yes</label></p>
      <p><input type="checkbox" id="f_CLWaiverOfFinalConsentPresentNo" data-f="CLWaiverOfFinalConsentPresentNo" data-t="b" /> <label for="f_CLWaiverOfFinalConsentPresentNo">CLWaiver Of Final Consent Present No</label></p>
      <p><input type="checkbox" id="f_CLWaiverOfFinalConsentPresentNA" data-f="CLWaiverOfFinalConsentPresentNA" data-t="b" /> <label for="f_CLWaiverOfFinalConsentPresentNA">CLWaiver Of Final Consent Present NA</label></p>
      <p><input type="checkbox" id="f_CLAdvancedConsentForSelfAdministratorPresentYes" data-f="CLAdvancedConsentForSelfAdministratorPresentYes" data-t="b" /> <label for="f_CLAdvancedConsentForSelfAdministratorPresentYes">CLAdvanced Consent For Self Administrator Present Yes</label></p>
      <p><input type="checkbox" id="f_CLAdvancedConsentForSelfAdministratorPresentNo" data-f="CLAdvancedConsentForSelfAdministratorPresentNo" data-t="b" /> <label for="f_CLAdvancedConsentForSelfAdministratorPresentNo">CLAdvanced Consent For Self Administrator Present No</label></p>
      <p><input type="checkbox" id="f_CLAdvancedConsentForSelfAdministratorPresentNA" data-f="CLAdvancedConsentForSelfAdministratorPresentNA" data-t="b" /> <label for="f_CLAdvancedConsentForSelfAdministratorPresentNA">CLAdvanced Consent For Self Administrator Present NA</label></p>
      <p><input type="checkbox" id="f_CLFirstAssessorIsLicensedInProvinceOfNewBrunswickYes" data-f="CLFirstAssessorIsLicensedInProvinceOfNewBrunswickYes" data-t="b" /> <label for="f_CLFirstAssessorIsLicensedInProvinceOfNewBrunswickYes">CLFirst Assessor Is Licensed In Province Of New Brunswick Yes</label></p>
      <p><input type="checkbox" id="f_CLFirstAssessorIsLicensedInProvinceOfNewBrunswickNo" data-f="CLFirstAssessorIsLicensedInProvinceOfNewBrunswickNo" data-t="b" /> <label for="f_CLFirstAssessorIsLicensedInProvinceOfNewBrunswickNo">CLFirst Assessor Is Licensed In Province Of New Brunswick No</label></p>
      <p><input type="checkbox" id="f_CLFirstAssessorIsLicensedInProvinceOfNewBrunswickNA" data-f="CLFirstAssessorIsLicensedInProvinceOfNewBrunswickNA" data-t="b" /> <label for="f_CLFirstAssessorIsLicensedInProvinceOfNewBrunswickNA">CLFirst Assessor Is Licensed In Province Of New Brunswick NA</label></p>
      <p><input type="checkbox" id="f_CLSecondAssessorIsLicensedInProvinceOfNewBrunswickYes" data-f="CLSecondAssessorIsLicensedInProvinceOfNewBrunswickYes" data-t="b" /> <label for="f_CLSecondAssessorIsLicensedInProvinceOfNewBrunswickYes">CLSecond Assessor Is Licensed In Province Of New Brunswick Yes</label></p>
      <p><input type="checkbox" id="f_CLSecondAssessorIsLicensedInProvinceOfNewBrunswickNo" data-f="CLSecondAssessorIsLicensedInProvinceOfNewBrunswickNo" data-t="b" /> <label for="f_CLSecondAssessorIsLicensedInProvinceOfNewBrunswickNo">CLSecond Assessor Is Licensed In Province Of New Brunswick No</label></p>
      <p><input type="checkbox" id="f_CLSecondAssessorIsLicensedInProvinceOfNewBrunswickNA" data-f="CLSecondAssessorIsLicensedInProvinceOfNewBrunswickNA" data-t="b" /> <label for="f_CLSecondAssessorIsLicensedInProvinceOfNewBrunswickNA">CLSecond Assessor Is Licensed In Province Of New Brunswick NA</label></p>
      <p><input type="checkbox" id="f_CLConsultingAssessorIsLicensedInProvinceOfNewBrunswickYes" data-f="CLConsultingAssessorIsLicensedInProvinceOfNewBrunswickYes" data-t="b" /> <label for="f_CLConsultingAssessorIsLicensedInProvinceOfNewBrunswickYes">CLConsulting Assessor Is Licensed In Province Of New Brunswick Yes</label></p>
      <p><input type="checkbox" id="f_CLConsultingAssessorIsLicensedInProvinceOfNewBrunswickNo" data-f="CLConsultingAssessorIsLicensedInProvinceOfNewBrunswickNo" data-t="b" /> <label for="f_CLConsultingAssessorIsLicensedInProvinceOfNewBrunswickNo">CLConsulting Assessor Is Licensed In Province Of New Brunswick No</label></p>
      <p><input type="checkbox" id="f_CLConsultingAssessorIsLicensedInProvinceOfNewBrunswickNA" data-f="CLConsultingAssessorIsLicensedInProvinceOfNewBrunswickNA" data-t="b" /> <label for="f_CLConsultingAssessorIsLicensedInProvinceOfNewBrunswickNA">CLConsulting Assessor Is Licensed In Province Of New Brunswick NA</label></p>
      <p><label for="f_SecondAssessorLicenseNumber">Second Assessor License Number</label> <input type="text" id="f_SecondAssessorLicenseNumber" data-f="SecondAssessorLicenseNumber" /></p>
      <p><label for="f_FirstAssessorLicenseNumber">First Assessor License Number</label> <input type="text" id="f_FirstAssessorLicenseNumber" data-f="FirstAssessorLicenseNumber" /></p>
      <p><label for="f_NameOfPersonFillingOutForm">Name Of Person Filling Out Form</label> <input type="text" id="f_NameOfPersonFillingOutForm" data-f="NameOfPersonFillingOutForm" /></p>
      <p><label for="f_RoleOfPersonFillingOutForm">Role Of Person Filling Out Form</label> <input type="text" id="f_RoleOfPersonFillingOutForm" data-f="RoleOfPersonFillingOutForm" /></p>
      <p><label for="f_DateCompleted">Date Completed</label> <input type="text" id="f_DateCompleted" data-f="DateCompleted" /></p>
      <p><label for="f_Signature">Signature</label> <input type="text" id="f_Signature" data-f="Signature" /></p>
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
        var res = soWM('Submit_MAIDChecklistForPrescribedMedication', { request: r });
        if (res == null || res.d == null) return false;
        if (!(res.d.DocumentId > 0)) { alert('The form was not saved.'); return false; }
        var tn = /[?&]tn=([^&]*)/.exec(window.location.search);
        window.location.href = window.location.pathname + '?id=' + res.d.DocumentId + '&tn=' + (tn ? tn[1] : 'Document_' + res.d.DocumentId);
        return false;
      }
      (function () {
        var r = soIds();
        if (r.DocumentId <= 0) return;
        var res = soWM('Get_MAIDChecklistForPrescribedMedicationData', { request: r });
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


<%@ Page Language="C#" Inherits="DalneTra._default" ValidateRequest="false" EnableEventValidation="false" %>
<%@ Register TagPrefix="dt" TagName="AnogenitalExamination" Src="AnogenitalExamination.ascx" %>
<%@ Register TagPrefix="dt" TagName="CapturedImages" Src="CapturedPhotos.ascx" %>
<%@ Register TagPrefix="dt" TagName="ChildIntervw" Src="ChildIntervw.ascx" %>
<%@ Register TagPrefix="dt" TagName="DischargeInfoAlt" Src="DischargeInfoAlt.ascx" %>
<%@ Register TagPrefix="dt" TagName="FemalePatientGenitalExam" Src="FemalePatientGenitalExam.ascx" %>
<%@ Register TagPrefix="dt" TagName="GenitalExamAssess" Src="GenitalExamAssess.ascx" %>
<%@ Register TagPrefix="dt" TagName="InfoRegardingIncident" Src="InfoRegardingIncident.ascx" %>
<%@ Register TagPrefix="dt" TagName="MalePatientGenitalExam" Src="MalePatientGenitalExam.ascx" %>
<%@ Register TagPrefix="dt" TagName="PatientAnoRectalExam" Src="PatientAnoRectalExam.ascx" %>
<%@ Register TagPrefix="dt" TagName="PatientDevelopmentalHistory" Src="PatientDevelopmentalHistory.ascx" %>
<%@ Register TagPrefix="dt" TagName="PatientInformation" Src="PatientInformation.ascx" %>
<%@ Register TagPrefix="dt" TagName="PatientMedicalHistory" Src="PatientMedicalHistory.ascx" %>
<%@ Register TagPrefix="dt" TagName="PatientPlanOfCare" Src="PatientPlanOfCare.ascx" %>
<%@ Register TagPrefix="dt" TagName="PatientReviewOfSystem" Src="PatientReviewOfSystem.ascx" %>
<%@ Register TagPrefix="dt" TagName="PatientSocialHistory" Src="PatientSocialHistory.ascx" %>
<%@ Register TagPrefix="dt" TagName="PhysicalExamination" Src="PhysicalExamination.ascx" %>
<%@ Register TagPrefix="dt" TagName="Registration1" Src="Registration1.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>DalneTra</title>
  <script type="text/javascript" src="../../../scripts/jquery.min.js"></script>
  <link id="cssStyles" runat="server" rel="stylesheet" type="text/css" href="" />
</head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <input type="hidden" id="hidIsEditing" runat="server" />
    <asp:HiddenField ID="serverCurTime" runat="server" />
    <asp:HiddenField ID="ArrivalAtED" runat="server" />
    <asp:HiddenField ID="SeenWellTime" runat="server" />
    <asp:HiddenField ID="isNew" runat="server" />
    <asp:HiddenField ID="hidReferralID" runat="server" />
    <asp:HiddenField ID="hidPatientID" runat="server" />
    <asp:HiddenField ID="hidDocumentID" runat="server" />
    <asp:HiddenField ID="hfDateFormat" runat="server" Value="MM/dd/yyyy" />
    <asp:HiddenField ID="hfToLocalTime" runat="server" />
    <asp:HiddenField ID="printQuery" runat="server" />
    <asp:HiddenField ID="topazSigRaw" runat="server" />
    <asp:HiddenField ID="topazSigRawImgWidth" runat="server" />
    <asp:HiddenField ID="topazSigRawImgHeight" runat="server" />
    <%-- In a panel of its own, so the reset to F after a flagged postback also reaches the page after a partial (UpdatePanel) postback. --%>
    <asp:UpdatePanel ID="upnlEditClicked" runat="server"><ContentTemplate><asp:HiddenField ID="hidEditClicked" runat="server" /></ContentTemplate></asp:UpdatePanel>
    <asp:HiddenField ID="hidCanCustomize" runat="server" />
    <asp:HiddenField ID="hidHasQAAttr" runat="server" />
    <asp:HiddenField ID="hidIsAuthor" runat="server" />
    <asp:HiddenField ID="hfOverrideSig" runat="server" />
    <asp:HiddenField ID="hidIsLocked" runat="server" />
    <asp:HiddenField ID="hidHasRightToLock" runat="server" />
    <h1>DalneTra</h1>
    <p>
      <asp:Button ID="btnSubmit" runat="server" Text="Submit" />
      <asp:Button ID="btnSubmitDraft" runat="server" Text="Save draft" OnClick="btnSubmitDraft_Click" />
      <asp:Button ID="btnEdit" runat="server" Text="Edit" OnClick="btnEdit_Click" OnClientClick="document.getElementById('hidEditClicked').value='T';" />
      <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" OnClientClick="document.getElementById('hidEditClicked').value='T';" />
      <asp:Button ID="btnSendNotification" runat="server" Text="Send notification" />
      Locked <asp:Label ID="lblLockedBy" runat="server" />
    </p>
    <p>Print:
      <asp:LinkButton ID="lnkPrintReferral" runat="server" Text="Referral" />
      <asp:LinkButton ID="lnkPrintSummary" runat="server" Text="Summary" />
      <asp:LinkButton ID="lnkPrintThisForm" runat="server" Text="This form" />
      <asp:LinkButton ID="lnkPrintConsentForm" runat="server" Text="Consent form" />
      <asp:LinkButton ID="lnkPrintDischargeInfo" runat="server" Text="Discharge information" OnClientClick="window.open('PrintDischargeInfo.aspx' + document.getElementById('printQuery').value); return false;" />
    </p>
    <p>Current time <span class="lblCurTime"></span></p>
    <p>Treat / don't treat: <asp:Label ID="lblTreatDontTreat" runat="server" /></p>
    <asp:Panel ID="pnlNewPat" runat="server">
      <div id="divRegistrationCNewPat"><h2>Registration</h2><dt:Registration1 ID="RegistrationCNewPat" runat="server" /></div>
    </asp:Panel>
    <asp:Panel ID="pnlHasPat" runat="server">
      <div id="divRegistrationC"><h2>Registration</h2><dt:Registration1 ID="RegistrationC" runat="server" /></div>
      <div id="divPatientInformationC"><h2>Patient information</h2><dt:PatientInformation ID="PatientInformationC" runat="server" /></div>
      <div id="divPatientSocialHistoryC"><h2>Social history</h2><dt:PatientSocialHistory ID="PatientSocialHistoryC" runat="server" /></div>
      <div id="divPatientMedicalHistoryC"><h2>Medical history</h2><dt:PatientMedicalHistory ID="PatientMedicalHistoryC" runat="server" /></div>
      <div id="divPatientDevelopmentalHistoryC"><h2>Developmental history</h2><dt:PatientDevelopmentalHistory ID="PatientDevelopmentalHistoryC" runat="server" /></div>
      <div id="divPatientReviewOfSystemC"><h2>Review of systems</h2><dt:PatientReviewOfSystem ID="PatientReviewOfSystemC" runat="server" /></div>
      <div id="divInfoRegardingIncidentC"><h2>Information regarding the incident</h2><dt:InfoRegardingIncident ID="InfoRegardingIncidentC" runat="server" /></div>
      <div id="divChildInterviewC"><h2>Child interview</h2><dt:ChildIntervw ID="ChildInterviewC" runat="server" /></div>
      <div id="divPhysicalExaminationC"><h2>Physical examination</h2><dt:PhysicalExamination ID="PhysicalExaminationC" runat="server" /></div>
      <div id="divAnogenitalExaminationC"><h2>Anogenital examination</h2><dt:AnogenitalExamination ID="AnogenitalExaminationC" runat="server" /></div>
      <div id="divFemalePatientGenitalExamC"><h2>Female genital exam</h2><dt:FemalePatientGenitalExam ID="FemalePatientGenitalExamC" runat="server" /></div>
      <div id="divPatientAnoRectalExamC"><h2>Ano-rectal exam</h2><dt:PatientAnoRectalExam ID="PatientAnoRectalExamC" runat="server" /></div>
      <div id="divMalePatientGenitalExamC"><h2>Male genital exam</h2><dt:MalePatientGenitalExam ID="MalePatientGenitalExamC" runat="server" /></div>
      <div id="divGenitalExamAssessC"><h2>Genital exam assessment</h2><dt:GenitalExamAssess ID="GenitalExamAssessC" runat="server" /></div>
      <div id="divPatientPlanOfCareC"><h2>Plan of care</h2><dt:PatientPlanOfCare ID="PatientPlanOfCareC" runat="server" /></div>
      <div id="divDischargeInfoAltC"><h2>Discharge information</h2><dt:DischargeInfoAlt ID="DischargeInfoAltC" runat="server" /></div>
      <div id="divCapturedImagesC"><h2>Captured photos</h2><dt:CapturedImages ID="CapturedImagesC" runat="server" /></div>
    </asp:Panel>
    <div id="divCategories">
      <p>Parent category <asp:DropDownList ID="lstParentCategory" runat="server" /></p>
      <p>New category <asp:TextBox ID="txtNewCategory" runat="server" /></p>
      <p>Categories <asp:ListBox ID="lstCategory" runat="server" SelectionMode="Multiple" /> Removed <asp:ListBox ID="lstCategoryRemoved" runat="server" SelectionMode="Multiple" /></p>
      <asp:Button ID="UseSelectedCategories" runat="server" Text="Use selected categories" />
    </div>
  </form>
</body>
</html>

<%@ Page Language="C#" MasterPageFile="~/forms/SiteForm.Master" Inherits="SecondOpinion.forms.BralatraReleaseForm" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <h1>Bralatra Release Form</h1>
    <input type="hidden" id="hidIsEditing" runat="server" />
    <asp:HiddenField ID="topazSigRaw" runat="server" />
    <asp:HiddenField ID="topazSigRawImgWidth" runat="server" />
    <asp:HiddenField ID="topazSigRawImgHeight" runat="server" />
    <asp:HiddenField ID="hfOverrideSig" runat="server" />
    <asp:HiddenField ID="hfDateFormat" runat="server" />
    <asp:HiddenField ID="hidCanCustomize" runat="server" />
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnEdit" runat="server" Text="Edit" OnClick="btnEdit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
    <asp:LinkButton ID="lnkPrint" runat="server" Text="lnk Print" />
    <label for="txtAdvCenter">Adv Center</label> <input type="text" id="txtAdvCenter" runat="server" /><br />
    <label for="txtAdvCenterName">Adv Center Name</label> <input type="text" id="txtAdvCenterName" runat="server" /><br />
    <label for="txtAdvCenterAddress">Adv Center Address</label> <input type="text" id="txtAdvCenterAddress" runat="server" /><br />
    <label for="txtAdvCenterPhone">Adv Center Phone</label> <input type="text" id="txtAdvCenterPhone" runat="server" /><br />
    <label for="txtAdvCenterFax">Adv Center Fax</label> <input type="text" id="txtAdvCenterFax" runat="server" /><br />
    <label for="txtPatientname">Patientname</label> <input type="text" id="txtPatientname" runat="server" /><br />
    <label for="txtPatientDOB">Patient DOB</label> <input type="text" id="txtPatientDOB" runat="server" /><br />
    <label for="txtPatientAddress">Patient Address</label> <input type="text" id="txtPatientAddress" runat="server" /><br />
    <label for="txtPatientPhone">Patient Phone</label> <input type="text" id="txtPatientPhone" runat="server" /><br />
    <label for="txtPatientRecordNumber">Patient Record Number</label> <input type="text" id="txtPatientRecordNumber" runat="server" /><br />
    <label for="txtPatientGuardian">Patient Guardian</label> <input type="text" id="txtPatientGuardian" runat="server" /><br />
    <label for="txtPatientGuardianType">Patient Guardian Type</label> <input type="text" id="txtPatientGuardianType" runat="server" /><br />
    <input type="checkbox" id="chkAddressPhoneOmittedForSecurity" runat="server" /><label for="chkAddressPhoneOmittedForSecurity">Address Phone Omitted For Security</label><br />
    <label for="txtReleaseToName">Release To Name</label> <input type="text" id="txtReleaseToName" runat="server" /><br />
    <label for="txtReleaseToOrg">Release To Org</label> <input type="text" id="txtReleaseToOrg" runat="server" /><br />
    <label for="txtReleaseToAddress">Release To Address</label> <input type="text" id="txtReleaseToAddress" runat="server" /><br />
    <label for="txtReleaseToPhone">Release To Phone</label> <input type="text" id="txtReleaseToPhone" runat="server" /><br />
    <label for="txtReleaseToFax">Release To Fax</label> <input type="text" id="txtReleaseToFax" runat="server" /><br />
    <input type="checkbox" id="cbAtMyRequest" runat="server" /><label for="cbAtMyRequest">At My Request</label><br />
    <input type="checkbox" id="cbContOfCare" runat="server" /><label for="cbContOfCare">Cont Of Care</label><br />
    <input type="checkbox" id="cbLegalPuposes" runat="server" /><label for="cbLegalPuposes">Legal Puposes</label><br />
    <label for="txtOtherReason">Other Reason</label> <textarea id="txtOtherReason" runat="server"></textarea><br />
    <input type="radio" id="rbAllDocsYes" name="rbAllDocs" runat="server" /><label for="rbAllDocsYes">All Docs Yes</label><br />
    <input type="radio" id="rbAllDocsNo" name="rbAllDocs" runat="server" /><label for="rbAllDocsNo">All Docs No</label><br />
    <input type="radio" id="rbAllLabsYes" name="rbAllLabs" runat="server" /><label for="rbAllLabsYes">All Labs Yes</label><br />
    <input type="radio" id="rbAllLabsNo" name="rbAllLabs" runat="server" /><label for="rbAllLabsNo">All Labs No</label><br />
    <input type="radio" id="rbMRFromOtherProvidersYes" name="rbMRFromOtherProviders" runat="server" /><label for="rbMRFromOtherProvidersYes">MRFrom Other Providers Yes</label><br />
    <input type="radio" id="rbMRFromOtherProvidersNo" name="rbMRFromOtherProviders" runat="server" /><label for="rbMRFromOtherProvidersNo">MRFrom Other Providers No</label><br />
    <input type="radio" id="rbAllPhotoAndVideoYes" name="rbAllPhotoAndVideo" runat="server" /><label for="rbAllPhotoAndVideoYes">All Photo And Video Yes</label><br />
    <input type="radio" id="rbAllPhotoAndVideoNo" name="rbAllPhotoAndVideo" runat="server" /><label for="rbAllPhotoAndVideoNo">All Photo And Video No</label><br />
    <input type="radio" id="rbHIVYes" name="rbHIV" runat="server" /><label for="rbHIVYes">HIVYes</label><br />
    <input type="radio" id="rbHIVNo" name="rbHIV" runat="server" /><label for="rbHIVNo">HIVNo</label><br />
    <label for="txtOtherPermission">Other Permission</label> <textarea id="txtOtherPermission" runat="server"></textarea><br />
    <label for="txtPermissionValidUntil">Permission Valid Until</label> <textarea id="txtPermissionValidUntil" runat="server"></textarea><br />
    <label for="txtInterpreter">Interpreter</label> <input type="text" id="txtInterpreter" runat="server" /><br />
    <label for="txtSigPrintedName">Sig Printed Name</label> <input type="text" id="txtSigPrintedName" runat="server" /><br />
    <label for="txtSigDate">Sig Date</label> <input type="text" id="txtSigDate" runat="server" /><br />
    <asp:Label runat="server" AssociatedControlID="lstParentCategory" Text="Parent Category" /> <asp:DropDownList ID="lstParentCategory" runat="server" /><br />
    <asp:Label runat="server" AssociatedControlID="txtNewCategory" Text="New Category" /> <asp:TextBox ID="txtNewCategory" runat="server" /><br />
    <asp:Label runat="server" AssociatedControlID="lstCategory" Text="Category" /> <asp:ListBox ID="lstCategory" runat="server" SelectionMode="Multiple" /><br />
    <asp:Label runat="server" AssociatedControlID="lstCategoryRemoved" Text="Category Removed" /> <asp:ListBox ID="lstCategoryRemoved" runat="server" SelectionMode="Multiple" /><br />
    <asp:Button ID="UseSelectedCategories" runat="server" Text="Use Selected Categories" />
</asp:Content>

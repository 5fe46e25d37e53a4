<%@ Page Language="C#" MasterPageFile="~/forms/SiteForm.Master" Inherits="SecondOpinion.forms.soreferral_form" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<%@ Register TagPrefix="uc" TagName="ViewDocumentHeader" Src="~/ViewDocumentHeader.ascx" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <uc:ViewDocumentHeader ID="ViewDocumentHeader" runat="server" />
    <h1>Second Opinion Referral</h1>
    <p>
      <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
      <asp:Button ID="btnEdit" runat="server" Text="Edit" OnClick="btnEdit_Click" />
      <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
    </p>
    <p><asp:Label ID="lblLockedHeader" runat="server" /> <asp:Label ID="lblLocked" runat="server" /></p>
    <asp:Panel ID="pnlRead" runat="server">
      <table>
      <tr><td>Referral date</td><td><asp:Label ID="lblReferralDate" runat="server" /></td></tr>
      <tr><td>Case number</td><td><asp:Label ID="lblCaseNumber" runat="server" /></td></tr>
      <tr><td>Country</td><td><asp:Label ID="lblCountry" runat="server" /></td></tr>
      <tr><td>Referred by</td><td><asp:Label ID="lblReferredBy" runat="server" /></td></tr>
      <tr><td>Phone number</td><td><asp:Label ID="lblPhoneNumber" runat="server" /></td></tr>
      <tr><td>Fax</td><td><asp:Label ID="lblFax" runat="server" /></td></tr>
      <tr><td>E-mail</td><td><asp:Label ID="lblEmail" runat="server" /></td></tr>
      <tr><td>Provisional diagnosis</td><td><asp:Label ID="lblProvDiag" runat="server" /></td></tr>
      <tr><td>Consultation report</td><td><asp:Label ID="lblConsReport" runat="server" /></td></tr>
      <tr><td>To specialty</td><td><asp:Label ID="lblToSpecialty" runat="server" /></td></tr>
      <tr><td>To physician</td><td><asp:Label ID="lblToPhysican" runat="server" /></td></tr>
      <tr><td>Preferred date and time</td><td><asp:Label ID="lblPreferredDateTime" runat="server" /></td></tr>
      <tr><td>Relevant history</td><td><asp:Label ID="lblRelevantHist" runat="server" /></td></tr>
      <tr><td>Relevant physical findings</td><td><asp:Label ID="lblRelevantPhysFindings" runat="server" /></td></tr>
      <tr><td>Relevant lab and diagnostic test results</td><td><asp:Label ID="lblRelevantLabDiagTestResults" runat="server" /></td></tr>
      <tr><td>Additional information and comments</td><td><asp:Label ID="lblAdditionalInfComments" runat="server" /></td></tr>
      <tr><td>Specific questions</td><td><asp:Label ID="lblSpecificQuestions" runat="server" /></td></tr>
      </table>
    </asp:Panel>
    <asp:Panel ID="pnlEdit" runat="server">
      <fi:FormInputField ID="fldReferralDate" runat="server"><p><asp:Label runat="server" AssociatedControlID="txtReferralDate" Text="Referral date" /><br /><asp:TextBox ID="txtReferralDate" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldCaseNumber" runat="server"><p><asp:Label runat="server" AssociatedControlID="txtCaseNumber" Text="Case number" /><br /><asp:TextBox ID="txtCaseNumber" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldCountry" runat="server"><p><asp:Label runat="server" AssociatedControlID="txtCountry" Text="Country" /><br /><asp:TextBox ID="txtCountry" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldReferredBy" runat="server"><p><asp:Label runat="server" AssociatedControlID="txtReferredBy" Text="Referred by" /><br /><asp:TextBox ID="txtReferredBy" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldPhoneNumber" runat="server"><p><asp:Label runat="server" AssociatedControlID="txtPhoneNumber" Text="Phone number" /><br /><asp:TextBox ID="txtPhoneNumber" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldFax" runat="server"><p><asp:Label runat="server" AssociatedControlID="txtFax" Text="Fax" /><br /><asp:TextBox ID="txtFax" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldEmail" runat="server"><p><asp:Label runat="server" AssociatedControlID="txtEmail" Text="E-mail" /><br /><asp:TextBox ID="txtEmail" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldProvDiag" runat="server"><p><asp:Label runat="server" AssociatedControlID="txtProvDiag" Text="Provisional diagnosis" /><br /><asp:TextBox ID="txtProvDiag" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldConsReport" runat="server"><p><asp:Label runat="server" AssociatedControlID="txtConsReport" Text="Consultation report" /><br /><asp:TextBox ID="txtConsReport" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldToSpecialty" runat="server"><p><asp:Label runat="server" AssociatedControlID="txtToSpecialty" Text="To specialty" /><br /><asp:TextBox ID="txtToSpecialty" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldToPhysican" runat="server"><p><asp:Label runat="server" AssociatedControlID="txtToPhysican" Text="To physician" /><br /><asp:TextBox ID="txtToPhysican" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldPreferredDateTime" runat="server"><p><asp:Label runat="server" AssociatedControlID="txtPreferredDateTime" Text="Preferred date and time" /><br /><asp:TextBox ID="txtPreferredDateTime" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldRelevantHist" runat="server"><p><asp:Label runat="server" AssociatedControlID="txtRelevantHist" Text="Relevant history" /><br /><asp:TextBox ID="txtRelevantHist" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldPhysicalFindinds" runat="server"><p><asp:Label runat="server" AssociatedControlID="txtPhysicalFindings" Text="Relevant physical findings" /><br /><asp:TextBox ID="txtPhysicalFindings" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldRelevantLabDiagTestResults" runat="server"><p><asp:Label runat="server" AssociatedControlID="txtRelevantLabDiagTestResults" Text="Relevant lab and diagnostic test results" /><br /><asp:TextBox ID="txtRelevantLabDiagTestResults" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldAdditionalInfComments" runat="server"><p><asp:Label runat="server" AssociatedControlID="txtAdditionalInfComments" Text="Additional information and comments" /><br /><asp:TextBox ID="txtAdditionalInfComments" runat="server" /></p></fi:FormInputField>
      <fi:FormInputField ID="fldSpecificQuestions" runat="server"><p><asp:Label runat="server" AssociatedControlID="txtSpecificQuestions" Text="Specific questions" /><br /><asp:TextBox ID="txtSpecificQuestions" runat="server" /></p></fi:FormInputField>
    </asp:Panel>
    <p>
      <asp:Button ID="btnSubmit2" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
      <asp:Button ID="btnCancel2" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
    </p>
</asp:Content>

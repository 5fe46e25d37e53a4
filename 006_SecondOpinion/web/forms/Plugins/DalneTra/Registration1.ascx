<%@ Control Language="C#" Inherits="DalneTra.Registration1" %>
<%@ Register TagPrefix="ajaxToolkit" Namespace="AjaxControlToolkit" Assembly="AjaxControlToolkit" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<%@ Register TagPrefix="dt" TagName="AddressesControl" Src="AddressesControl.ascx" %>
<%@ Register TagPrefix="dt" TagName="PhoneNumbersControl" Src="PhoneNumbersControl.ascx" %>
<asp:HiddenField ID="hidGender" runat="server" />
<asp:HiddenField ID="hidExistingPatientID" runat="server" Value="0" />
<div id="divMatchedPatients" style="display:none">
  <p>Patients already registered at this site with this ID, or with this last name and date of birth:</p>
  <asp:ListView ID="lstvMatchedPatients" runat="server">
    <LayoutTemplate><table><tr><th></th><th>Patient ID</th><th>First name</th><th>Last name</th></tr><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></table></LayoutTemplate>
    <ItemTemplate>
      <tr><td><input type="radio" name="matchedPatient" onclick='<%# "document.getElementById(\"" + hidExistingPatientID.ClientID + "\").value=\"" + Eval("PatientID") + "\";" %>' /></td>
        <td><%# HttpUtility.HtmlEncode(Eval("VisibleID")) %></td><td><%# HttpUtility.HtmlEncode(Eval("FirstName")) %></td><td><%# HttpUtility.HtmlEncode(Eval("LastName")) %></td></tr>
    </ItemTemplate>
  </asp:ListView>
  <asp:Button ID="btnNewPatient" runat="server" Text="Use the selected patient (none chosen: register a new patient)" OnClick="btnNewPatient_Click" OnClientClick="document.getElementById('hidEditClicked').value='T';" />
</div>
<script type="text/javascript">
  function launchMatchedPatients() { document.getElementById('divMatchedPatients').style.display = ''; }
</script>
<asp:Panel ID="pnlRead" runat="server">
  <p>Site: <asp:Label ID="lblSiteName" runat="server" /></p>
  <p>Patient ID: <asp:Label ID="lblVisibleID" runat="server" /></p>
  <p>First name: <asp:Label ID="lblFirstName" runat="server" /></p>
  <p>Last name: <asp:Label ID="lblLastName" runat="server" /></p>
  <p>Date of birth: <asp:Label ID="lblDateOfBirth" runat="server" /></p>
  <p>Age: <asp:Label ID="lblAge" runat="server" /></p>
  <p>Gender: <asp:Label ID="lblGender" runat="server" /></p>
  <p>Race: <asp:Label ID="lblRace" runat="server" /></p>
  <p>Guardian: <asp:Label ID="lblGuardian" runat="server" /></p>
  <p>Guardian relationship: <asp:Label ID="lblGuardianRelationship" runat="server" /></p>
  <p>Address: <asp:Label ID="lblA1Street" runat="server" />, <asp:Label ID="lblA1City" runat="server" /> <asp:Label ID="lblA1State" runat="server" /> <asp:Label ID="lblA1Zip" runat="server" /></p>
  <p>Phone: <asp:Label ID="lblPhone" runat="server" /> <asp:Label ID="lblPhone2" runat="server" /></p>
  <p>Examiner: <asp:Label ID="lblExaminer" runat="server" /></p>
  <p>Exam date: <asp:Label ID="lblExamDate" runat="server" /></p>
  <p>Urgency: <asp:Label ID="lblUrgency" runat="server" /></p>
  <p>Referral summary: <asp:Label ID="lblReferralSummary" runat="server" /></p>
  <p>Referral: <asp:Label ID="lblReferralBody" runat="server" /></p>
  <p>QA: <asp:Label ID="lblQA" runat="server" /></p>
  <p>QA comment <asp:TextBox ID="txtQA" runat="server" TextMode="MultiLine" /></p>
</asp:Panel>
<asp:Panel ID="pnlEdit" runat="server">
  <table>
    <tr id="trSites" runat="server"><td>Site</td><td><fi:FormInputField ID="fldSiteName" runat="server"><asp:DropDownList ID="lstSites" runat="server" DataTextField="Name" DataValueField="SiteID" /></fi:FormInputField></td></tr>
    <tr><td>Patient ID</td><td><fi:FormInputField ID="fldVisibleID" runat="server"><asp:TextBox ID="txtVisibleID" runat="server" /></fi:FormInputField></td></tr>
    <tr><td>First name</td><td><fi:FormInputField ID="fldFirstName" runat="server"><asp:TextBox ID="txtFirstName" runat="server" /></fi:FormInputField></td></tr>
    <tr><td>Last name</td><td><fi:FormInputField ID="fldLastName" runat="server"><asp:TextBox ID="txtLastName" runat="server" /></fi:FormInputField></td></tr>
    <tr><td>Date of birth</td><td><fi:FormInputField ID="fldDateOfBirth" runat="server"><asp:TextBox ID="txtDateOfBirth" runat="server" /></fi:FormInputField></td></tr>
    <tr><td>Age</td><td><fi:FormInputField ID="fldAge" runat="server"><asp:TextBox ID="txtAge" runat="server" /></fi:FormInputField></td></tr>
    <tr><td>Gender</td><td><fi:FormInputField ID="fldGender" runat="server"><asp:TextBox ID="txtGender" runat="server" /></fi:FormInputField></td></tr>
    <tr><td>Race</td><td><asp:TextBox ID="txtRace" runat="server" /></td></tr>
    <tr><td>Guardian</td><td><asp:TextBox ID="txtGuardian" runat="server" /></td></tr>
    <tr><td>Guardian relationship</td><td><asp:TextBox ID="txtGuardianRelationship" runat="server" /></td></tr>
    <tr><td>Examiner</td><td><asp:TextBox ID="txtExaminer" runat="server" /></td></tr>
    <tr><td>Exam date</td><td><asp:TextBox ID="txtExamDate" runat="server" /></td></tr>
    <tr><td>Urgency</td><td><fi:FormInputField ID="fldUrgency" runat="server"><asp:DropDownList ID="lstUrgency" runat="server"><asp:ListItem Text="--Choose the urgency--" Value="0" /><asp:ListItem Text="1 - SOD 120" Value="1" /><asp:ListItem Text="2 - SOD 24" Value="2" /></asp:DropDownList></fi:FormInputField></td></tr>
    <tr><td>Addresses</td><td><dt:AddressesControl ID="AddressesControl" runat="server" /></td></tr>
    <tr><td>Phone numbers</td><td><dt:PhoneNumbersControl ID="PhoneNumbersControl" runat="server" /></td></tr>
    <tr><td>Referral summary</td><td><asp:TextBox ID="txtReferralSummary" runat="server" /></td></tr>
    <tr><td>Referral</td><td><asp:TextBox ID="txtRegBody" runat="server" TextMode="MultiLine" /><ajaxToolkit:HtmlEditorExtender ID="HERegBody" runat="server" TargetControlID="txtRegBody" />
      <a id="hrefRegSelectFromTemplates" runat="server" target="_blank" rel="opener" onclick="var t = this.parentNode.getElementsByTagName('textarea')[0]; window.useTemplate = function (body, text) { t.value = text; };">Select from templates</a> <a id="hrefRegSaveTemplate" runat="server">Save as template</a></td></tr>
  </table>
</asp:Panel>

<%@ Control Language="C#" Inherits="WoundCAREProtocol.Registration1" %>
<%@ Register TagPrefix="ajaxToolkit" Namespace="AjaxControlToolkit" Assembly="AjaxControlToolkit" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<%@ Register TagPrefix="uc" TagName="AddressesControl" Src="~/AddressesControl.ascx" %>
<%@ Register TagPrefix="uc" TagName="PhoneNumbersControl" Src="PhoneNumbersControl.ascx" %>
<asp:HiddenField ID="hidGender" runat="server" />
<asp:HiddenField ID="hidExistingPatientID" runat="server" Value="0" />
<div id="divMatchedPatients" style="display:none">
<asp:ListView ID="lstvMatchedPatients" runat="server">
  <LayoutTemplate>
    <p>Patients that match this ID, or this last name and date of birth:</p>
    <table>
      <tr><th>First name</th><th>Last name</th><th>Patient ID</th><th></th></tr>
      <tr id="itemPlaceholder" runat="server" />
    </table>
    <asp:Button ID="btnNewPatient" runat="server" Text="None of these: register a new patient" OnClick="btnNewPatient_Click"
      OnClientClick="document.getElementById('hidEditClicked').value='T';" />
  </LayoutTemplate>
  <ItemTemplate>
    <tr><td><%# Eval("FirstName") %></td><td><%# Eval("LastName") %></td><td><%# Eval("VisibleID") %></td>
      <td><asp:Button ID="btnUsePatient" runat="server" Text="Use this patient" OnClick="btnNewPatient_Click"
        OnClientClick='<%# "document.getElementById(\"hidEditClicked\").value=\"T\"; document.getElementById(\"" + hidExistingPatientID.ClientID + "\").value=\"" + Eval("PatientID") + "\";" %>' /></td></tr>
  </ItemTemplate>
</asp:ListView>
</div>
<script type="text/javascript">
  function launchMatchedPatients() { document.getElementById('divMatchedPatients').style.display = ''; }
</script>
<asp:Panel ID="pnlRead" runat="server">
  <table>
    <tr><td>Site</td><td><asp:Label ID="lblSiteName" runat="server" /></td></tr>
    <tr><td>Exam date</td><td><asp:Label ID="lblExamDate" runat="server" /></td></tr>
    <tr><td>Examiner</td><td><asp:Label ID="lblExaminer" runat="server" /></td></tr>
    <tr><td>Patient ID</td><td><asp:Label ID="lblVisibleID" runat="server" /></td></tr>
    <tr><td>First name</td><td><asp:Label ID="lblFirstName" runat="server" /></td></tr>
    <tr><td>Last name</td><td><asp:Label ID="lblLastName" runat="server" /></td></tr>
    <tr><td>Date of birth</td><td><asp:Label ID="lblDateOfBirth" runat="server" /></td></tr>
    <tr><td>Age</td><td><asp:Label ID="lblAge" runat="server" /></td></tr>
    <tr><td>Gender</td><td><asp:Label ID="lblGender" runat="server" /></td></tr>
    <tr><td>Race</td><td><asp:Label ID="lblRace" runat="server" /></td></tr>
    <tr><td>Guardian</td><td><asp:Label ID="lblGuardian" runat="server" /></td></tr>
    <tr><td>Guardian relationship</td><td><asp:Label ID="lblGuardianRelationship" runat="server" /></td></tr>
    <tr><td>Street</td><td><asp:Label ID="lblA1Street" runat="server" /></td></tr>
    <tr><td>City</td><td><asp:Label ID="lblA1City" runat="server" /></td></tr>
    <tr><td>State</td><td><asp:Label ID="lblA1State" runat="server" /></td></tr>
    <tr><td>Zip</td><td><asp:Label ID="lblA1Zip" runat="server" /></td></tr>
    <tr><td>Phone</td><td><asp:Label ID="lblPhone" runat="server" /></td></tr>
    <tr><td>Phone 2</td><td><asp:Label ID="lblPhone2" runat="server" /></td></tr>
    <tr><td>Referral summary</td><td><asp:Label ID="lblReferralSummary" runat="server" /></td></tr>
    <tr><td>Referral</td><td><asp:Label ID="lblReferralBody" runat="server" /></td></tr>
    <tr><td>QA comment</td><td><asp:Label ID="lblQA" runat="server" /></td></tr>
  </table>
</asp:Panel>
<asp:Panel ID="pnlEdit" runat="server">
  <table>
    <tr id="trSites" runat="server"><td>Site</td><td><fi:FormInputField ID="fldSiteName" runat="server"><asp:DropDownList ID="lstSites" runat="server" DataTextField="Name" DataValueField="SiteID" /></fi:FormInputField></td></tr>
    <tr><td>Exam date</td><td><asp:TextBox ID="txtExamDate" runat="server" /></td></tr>
    <tr><td>Examiner</td><td><asp:TextBox ID="txtExaminer" runat="server" /></td></tr>
    <tr><td>Patient ID</td><td><fi:FormInputField ID="fldVisibleID" runat="server"><asp:TextBox ID="txtVisibleID" runat="server" /></fi:FormInputField></td></tr>
    <tr><td>First name</td><td><fi:FormInputField ID="fldFirstName" runat="server"><asp:TextBox ID="txtFirstName" runat="server" /></fi:FormInputField></td></tr>
    <tr><td>Last name</td><td><fi:FormInputField ID="fldLastName" runat="server"><asp:TextBox ID="txtLastName" runat="server" /></fi:FormInputField></td></tr>
    <tr><td>Date of birth</td><td><fi:FormInputField ID="fldDateOfBirth" runat="server"><asp:TextBox ID="txtDateOfBirth" runat="server" /></fi:FormInputField></td></tr>
    <tr><td>Age</td><td><fi:FormInputField ID="fldAge" runat="server"><asp:TextBox ID="txtAge" runat="server" /></fi:FormInputField></td></tr>
    <tr><td>Gender</td><td><fi:FormInputField ID="fldGender" runat="server"><asp:TextBox ID="txtGender" runat="server" /></fi:FormInputField></td></tr>
    <tr><td>Race</td><td><asp:TextBox ID="txtRace" runat="server" /></td></tr>
    <tr><td>Guardian</td><td><asp:TextBox ID="txtGuardian" runat="server" /></td></tr>
    <tr><td>Guardian relationship</td><td><asp:TextBox ID="txtGuardianRelationship" runat="server" /></td></tr>
    <tr><td>Addresses</td><td><uc:AddressesControl ID="AddressesControl" runat="server" /></td></tr>
    <tr><td>Phone numbers</td><td><uc:PhoneNumbersControl ID="PhoneNumbersControl" runat="server" /></td></tr>
    <tr><td>Referral summary</td><td><asp:TextBox ID="txtReferralSummary" runat="server" /></td></tr>
    <tr><td>Referral</td><td><asp:TextBox ID="txtRegBody" runat="server" TextMode="MultiLine" />
      <ajaxToolkit:HtmlEditorExtender ID="HERegBody" runat="server" TargetControlID="txtRegBody" />
      <a id="hrefRegSelectFromTemplates" runat="server" target="_blank" rel="opener" onclick="var t = this.parentNode.getElementsByTagName('textarea')[0]; window.useTemplate = function (body, text) { t.value = text; };">Select from templates</a>
      <a id="hrefRegSaveTemplate" runat="server" target="_blank">Save as template</a></td></tr>
    <tr><td>QA comment</td><td><asp:TextBox ID="txtQA" runat="server" TextMode="MultiLine" /></td></tr>
  </table>
</asp:Panel>

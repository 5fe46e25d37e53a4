<%@ Page Language="C#" Inherits="SecondOpinion.patientvisit" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<%@ Register TagPrefix="uc" TagName="Payments" Src="~/Payments.ascx" %>
<%@ Register TagPrefix="uc" TagName="PhoneNumbersControl" Src="~/PhoneNumbersControl.ascx" %>
<%@ Register TagPrefix="uc" TagName="AddressesControl" Src="~/AddressesControl.ascx" %>
<%@ Register TagPrefix="uc" TagName="SelTemplateControl" Src="~/SelTemplateControl.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Patient visit</title>
<script type="text/javascript" src="scripts/jquery.min.js"></script>
<script type="text/javascript">
function suggestUsernamePassword() { }
function messageEnque(msg, type, icon, ms) { var p = document.getElementById('visitMessages'); if (p) p.appendChild(document.createTextNode(msg + ' ')); }
function UpdateClientReviews(type, id) { }
function fnEnqueue(script) { eval(script); }
function TryNewWindow(url) { window.open(url); }
function gotoReview(url, redirectTo) { window.location.href = url; }
</script>
</head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <h1>Patient visit <span class="HeadLoginName"></span></h1>
    <p id="visitMessages"></p>
    <asp:HiddenField ID="hfLoggedIn" runat="server" />
    <asp:HiddenField ID="hfPatientUserID" runat="server" />
    <asp:HiddenField ID="hfSubmitErrors" runat="server" />
    <asp:HiddenField ID="hfCreateNewPatient" runat="server" />
    <asp:HiddenField ID="hfSelectedPatientID" runat="server" />
    <asp:HiddenField ID="hfDateFormat" runat="server" />
    <asp:HiddenField ID="hidIsEditing" runat="server" />
    <asp:HiddenField ID="hfSubmitSuccess" runat="server" />
    <asp:HiddenField ID="hfTemperatureOpposite" runat="server" />
    <asp:HiddenField ID="hfWeightOpposite" runat="server" />
    <asp:HiddenField ID="hidGender" runat="server" />
    <asp:HiddenField ID="hidCanCustomize" runat="server" />
    <p><asp:Button ID="btnSubmit2" runat="server" Text="Submit" OnClick="btnSubmit2_Click" /> <asp:Button ID="btnCancel2" runat="server" Text="Cancel" OnClick="btnCancel2_Click" /></p>
    <uc:Payments ID="payments" runat="server" />
    <div id="requiresPayment" runat="server">
      <asp:Panel ID="pnlDecision" runat="server">
        <p><asp:Button ID="btnReturning" runat="server" Text="Returning patient" OnClientClick="return false;" /> <asp:Button ID="btnNew" runat="server" Text="New patient" OnClientClick="return false;" /> <asp:LinkButton ID="lnkReturning" runat="server" Text="Returning patient" OnClientClick="return false;" /></p>
      </asp:Panel>
      <asp:Panel ID="pnlVisitForm" runat="server">
        <asp:TextBox ID="txtDummy" runat="server" style="display:none" />
        <fieldset>
          <legend>Patient</legend>
          <fi:FormInputField ID="fiVisibleID" runat="server"><p><label for="txtVisibleID">Patient ID</label><br /><asp:TextBox ID="txtVisibleID" runat="server" /></p></fi:FormInputField>
          <fi:FormInputField ID="fiFirstName" runat="server"><p><label for="txtFirstName">First name</label><br /><asp:TextBox ID="txtFirstName" runat="server" /></p></fi:FormInputField>
          <fi:FormInputField ID="fiLastName" runat="server"><p><label for="txtLastName">Last name</label><br /><asp:TextBox ID="txtLastName" runat="server" /></p></fi:FormInputField>
          <fi:FormInputField ID="fiEAdd" runat="server"><p><label for="txtEAdd">E-mail</label><br /><asp:TextBox ID="txtEAdd" runat="server" /></p></fi:FormInputField>
          <fi:FormInputField ID="fiDateOfBirth" runat="server"><p><label for="txtDateOfBirth">Date of birth (in the site's date format, e.g. MM/dd/yyyy)</label><br /><asp:TextBox ID="txtDateOfBirth" runat="server" /></p></fi:FormInputField>
          <fi:FormInputField ID="fldGender" runat="server"><p><label for="txtGender">Gender</label><br /><asp:TextBox ID="txtGender" runat="server" /></p></fi:FormInputField>
        </fieldset>
        <fieldset id="fsPhoneNumbers" runat="server">
          <legend>Phone numbers</legend>
          <uc:PhoneNumbersControl ID="PhoneNumbersControl" runat="server" />
        </fieldset>
        <fieldset id="fsAddresses" runat="server">
          <legend>Addresses</legend>
          <uc:AddressesControl ID="AddressesControl" runat="server" />
        </fieldset>
        <fieldset id="fsCreateUser" runat="server">
          <legend>Create a user account</legend>
          <fi:FormInputField ID="fldUserName" runat="server"><p><label for="txtCreateUsername">User name</label><br /><asp:TextBox ID="txtCreateUsername" runat="server" /></p></fi:FormInputField>
          <fi:FormInputField ID="fldPassword" runat="server"><p><label for="txtCreatePassword">Password</label><br /><asp:TextBox ID="txtCreatePassword" runat="server" TextMode="Password" /></p></fi:FormInputField>
          <fi:FormInputField ID="fldConfirmPassword" runat="server"><p><label for="txtConfirmPassword">Confirm password</label><br /><asp:TextBox ID="txtConfirmPassword" runat="server" TextMode="Password" /></p></fi:FormInputField>
        </fieldset>
        <fieldset>
          <legend>Visit</legend>
          <p><asp:Label ID="lblScale" runat="server" /></p>
          <fi:FormInputField ID="fldBody" runat="server"><p><label for="txtBody">Reason for the visit</label><br /><asp:TextBox ID="txtBody" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /></p>
            <uc:SelTemplateControl ID="SelTemplateControl" runat="server" />
            <ajaxToolkit:HtmlEditorExtender ID="heeBody" runat="server" TargetControlID="txtBody" />
          </fi:FormInputField>
          <fi:FormInputField ID="fiInstantMeeting" runat="server"><p>Start a video meeting now<br /><asp:RadioButton ID="rbStartInstant" runat="server" GroupName="InstantMeeting" Text="Yes" /> <asp:RadioButton ID="rbDontStartInstant" runat="server" GroupName="InstantMeeting" Text="No" Checked="true" /></p></fi:FormInputField>
        </fieldset>
        <fieldset>
          <legend>Vitals</legend>
          <fi:FormInputField ID="fiBP" runat="server"><p>Blood pressure (mmHg) <asp:TextBox ID="txtBPSys" runat="server" ToolTip="Systolic" /> / <asp:TextBox ID="txtBPDia" runat="server" ToolTip="Diastolic" /></p></fi:FormInputField>
          <fi:FormInputField ID="fiHR" runat="server"><p><label for="txtHeartRate">Heart rate (bpm)</label> <asp:TextBox ID="txtHeartRate" runat="server" /></p></fi:FormInputField>
          <fi:FormInputField ID="fiResperation" runat="server"><p><label for="txtRespiration">Respiration (bpm)</label> <asp:TextBox ID="txtRespiration" runat="server" /></p></fi:FormInputField>
          <fi:FormInputField ID="fiPuls" runat="server"><p><label for="txtPuls">Pulse (bpm)</label> <asp:TextBox ID="txtPuls" runat="server" /></p></fi:FormInputField>
          <fi:FormInputField ID="fiSPO2" runat="server"><p><label for="txtSPO2">SpO2 (%)</label> <asp:TextBox ID="txtSPO2" runat="server" /></p></fi:FormInputField>
          <fi:FormInputField ID="fiPP" runat="server"><p><label for="txtPP">Pulse pressure (bpm)</label> <asp:TextBox ID="txtPP" runat="server" /></p></fi:FormInputField>
          <fi:FormInputField ID="fiWeight" runat="server"><p><label for="txtWeight">Weight</label> <asp:TextBox ID="txtWeight" runat="server" /> <asp:RadioButton ID="rbWeightLBS" runat="server" GroupName="WeightUnit" Text="lbs" Checked="true" /> <asp:RadioButton ID="rbWeightKGS" runat="server" GroupName="WeightUnit" Text="kgs" /> <asp:Label ID="lblWeightOpposite" runat="server" /></p></fi:FormInputField>
          <fi:FormInputField ID="fiTemperature" runat="server"><p><label for="txtTemperature">Temperature</label> <asp:TextBox ID="txtTemperature" runat="server" /> <asp:RadioButton ID="rbTemperatureF" runat="server" GroupName="TemperatureUnit" Text="°F" Checked="true" /> <asp:RadioButton ID="rbTemperatureC" runat="server" GroupName="TemperatureUnit" Text="°C" /> <asp:Label ID="lblTemperatureOpposite" runat="server" /></p></fi:FormInputField>
        </fieldset>
        <p><asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" /> <asp:Button ID="btnCancelForm" runat="server" Text="Cancel" OnClick="btnCancelForm_Click" /> <asp:Button ID="btnSelectPatient" runat="server" Text="Load the selected patient" OnClick="btnSelectPatient_Click" style="display:none" /></p>
      </asp:Panel>
    </div>
    <asp:Panel ID="pnlSignIn" runat="server" Visible="false">
      <p><label for="txtRUsername">User name</label> <asp:TextBox ID="txtRUsername" runat="server" /> <label for="txtRPassword">Password</label> <asp:TextBox ID="txtRPassword" runat="server" TextMode="Password" /> <asp:Button ID="btnLogin" runat="server" Text="Sign in" OnClientClick="return false;" /> <asp:LinkButton ID="lnkForgot" runat="server" Text="Forgot password" OnClientClick="return false;" /> <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClientClick="return false;" /> <asp:Label ID="lblResult" runat="server" /></p>
    </asp:Panel>
    <asp:Panel ID="pnlCategories" runat="server" Visible="false">
      <p><asp:LinkButton ID="lnkMPOption1" runat="server" Text="Option 1" OnClientClick="return false;" /> <asp:LinkButton ID="lnkMPOption2" runat="server" Text="Option 2" OnClientClick="return false;" /></p>
      <p><asp:DropDownList ID="lstParentCategory" runat="server" ToolTip="Parent category" /> <asp:TextBox ID="txtNewCategory" runat="server" ToolTip="New category" /></p>
      <p><asp:ListBox ID="lstCategory" runat="server" ToolTip="Categories" /> <asp:ListBox ID="lstCategoryRemoved" runat="server" ToolTip="Removed categories" /> <asp:Button ID="UseSelectedCategories" runat="server" Text="Use selected categories" OnClientClick="return false;" /></p>
    </asp:Panel>
  </form>
</body>
</html>

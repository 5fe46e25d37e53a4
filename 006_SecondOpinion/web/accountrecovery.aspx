<%@ Page Language="C#" Inherits="SecondOpinion.accountrecovery" %>
<%@ Register TagPrefix="fi" Namespace="LanraZo.Web.FormInput" Assembly="LanraZo.Web.FormInput" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Account recovery</title>
<script type="text/javascript">
function notifyUser(msg, type, icon) { var p = document.getElementById('recoveryResult'); if (p) p.textContent = msg; }
function accountRecovery(request) {
  var x = new XMLHttpRequest();
  x.open('POST', '<%= ResolveUrl("~/ws/utility.asmx/accountRecovery") %>', true);
  x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
  x.onload = function () {
    var r; try { r = JSON.parse(x.responseText).d; } catch (e) { r = null; }
    notifyUser(r ? r.msg : 'The request failed.', r && !r.hasError ? 'success' : 'error', '');
  };
  x.send(JSON.stringify({ request: request }));
  return false;
}
function val(id) { return document.getElementById(id).value; }
function resetPassword() {
  return accountRecovery({ Type: 'PasswordReset', Token: val('<%= hfToken.ClientID %>'), Password: val('<%= txtPRPassword.ClientID %>'), Confirm: val('<%= txtPRConfirm.ClientID %>') });
}
function forgotUsername() {
  return accountRecovery({ Type: 'forgotUsername', Lastname: val('<%= txtUserLastname.ClientID %>'), Email: val('<%= txtUserEmail.ClientID %>') });
}
function forgotPassword() {
  return accountRecovery({ Type: 'forgotPassword', Username: val('<%= txtPassUsername.ClientID %>') });
}
</script>
</head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h1>Account recovery</h1>
    <p id="recoveryResult"></p>
    <asp:HiddenField ID="hfIsValidToken" runat="server" />
    <asp:HiddenField ID="hfToken" runat="server" />
    <asp:HiddenField ID="hfPolicyChanged" runat="server" />
    <fieldset>
      <legend>Reset your password</legend>
      <fi:FormInputField ID="fiPRUsername" runat="server"><p><label for="txtPRUsername">User name</label><br /><asp:TextBox ID="txtPRUsername" runat="server" ReadOnly="true" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiPRPassword" runat="server"><p><label for="txtPRPassword">New password</label><br /><asp:TextBox ID="txtPRPassword" runat="server" TextMode="Password" /></p></fi:FormInputField>
      <fi:FormInputField ID="fiPRConfirm" runat="server"><p><label for="txtPRConfirm">Confirm password</label><br /><asp:TextBox ID="txtPRConfirm" runat="server" TextMode="Password" /></p></fi:FormInputField>
      <p><input type="button" value="Reset password" onclick="return resetPassword();" /></p>
    </fieldset>
    <fi:FormInputField ID="fiUser" runat="server">
      <fieldset>
        <legend>Forgot your user name</legend>
        <fi:FormInputField ID="fiUserLastname" runat="server"><p><label for="txtUserLastname">Last name</label><br /><asp:TextBox ID="txtUserLastname" runat="server" /></p></fi:FormInputField>
        <fi:FormInputField ID="fiUserEmail" runat="server"><p><label for="txtUserEmail">E-mail</label><br /><asp:TextBox ID="txtUserEmail" runat="server" /></p></fi:FormInputField>
        <p><input type="button" value="Send my user names" onclick="return forgotUsername();" /></p>
      </fieldset>
    </fi:FormInputField>
    <fi:FormInputField ID="fiPassword" runat="server">
      <fieldset>
        <legend>Forgot your password</legend>
        <fi:FormInputField ID="fiPassUsername" runat="server"><p><label for="txtPassUsername">User name</label><br /><asp:TextBox ID="txtPassUsername" runat="server" /></p></fi:FormInputField>
        <p><input type="button" value="Send a reset link" onclick="return forgotPassword();" /></p>
      </fieldset>
    </fi:FormInputField>
  </form>
</body>
</html>

<%@ Page Language="C#" Inherits="SecondOpinion.bStrap2.account" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>My account</title>
<script type="text/javascript">
function soWs(url, data, done) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/json; charset=utf-8"); x.onload = function () { var r = null; try { r = JSON.parse(x.responseText).d; } catch (e) { } done(r, x); }; x.send(JSON.stringify(data || {})); }
function val(id) { return document.getElementById(id).value; }
function saveProfile() { soWs("ws/account.asmx/UpdateProfile", { request: { Firstname: val("txtFirstname"), Lastname: val("txtLastname"), Email: val("txtEmail") } }, function (r) { document.getElementById("lblResult").textContent = r === true ? "Profile saved." : "Profile not saved."; }); return false; }
function savePassword() {
  if (val("txtNewPassword") != val("txtConfirmPassword")) { document.getElementById("lblResult2").textContent = "The new passwords do not match."; return false; }
  soWs("ws/account.asmx/UpdatePassword", { request: { CurrentPassword: val("txtCurrentPassword"), NewPassword: val("txtNewPassword") } }, function (r) { document.getElementById("lblResult2").textContent = r && r.IsSuccess ? "Password changed." : (r ? r.Message : "Password not changed."); }); return false;
}
function linkEpic() { soWs("ws/account.asmx/GetEpicLoginURL", { request: { ForwardURL: "" } }, function (r) { if (r) window.open(r); }); return false; }
</script>
</head>
<body>
  <form id="form1" runat="server">
    <h1>My account</h1>
    <p><label for="txtFirstname">First name</label><br /><asp:TextBox ID="txtFirstname" runat="server" /></p>
    <p><label for="txtLastname">Last name</label><br /><asp:TextBox ID="txtLastname" runat="server" /></p>
    <p><label for="txtEmail">E-mail</label><br /><asp:TextBox ID="txtEmail" runat="server" /></p>
    <p><label for="txtEpicPatientID">Epic patient ID</label><br /><asp:TextBox ID="txtEpicPatientID" runat="server" ReadOnly="true" /></p>
    <p><button type="button" onclick="return linkEpic();">Link my Epic record</button></p>
    <p><button type="button" onclick="return saveProfile();">Save profile</button> <asp:Label ID="lblResult" runat="server" /></p>
    <h2>Change password</h2>
    <p><label for="txtCurrentPassword">Current password</label><br /><asp:TextBox ID="txtCurrentPassword" runat="server" TextMode="Password" /></p>
    <p><label for="txtNewPassword">New password</label><br /><asp:TextBox ID="txtNewPassword" runat="server" TextMode="Password" /></p>
    <p><label for="txtConfirmPassword">Confirm new password</label><br /><asp:TextBox ID="txtConfirmPassword" runat="server" TextMode="Password" /></p>
    <asp:Label ID="lblPasswordInstructions" runat="server" />
    <p><button type="button" onclick="return savePassword();">Change password</button> <asp:Label ID="lblResult2" runat="server" /></p>
  </form>
</body>
</html>

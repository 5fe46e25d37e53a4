<%@ Page Language="C#" Inherits="SecondOpinion.bStrap.SetPatientPassword" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Set your password</title></head>
<body>
  <form id="frmLogin" runat="server" defaultbutton="btnSubmit">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <div id="divLanguage" runat="server" visible="false">Language: <div id="ddlLanguages" runat="server"></div></div>
    <p><asp:Image ID="imgLoginLogo" runat="server" AlternateText="" /></p>
    <h1>Set your password</h1>
    <p><asp:Label ID="lblResult" runat="server" /></p>
    <p><label for="txtUsername">User name</label><br /><asp:TextBox ID="txtUsername" runat="server" /></p>
    <p><label for="txtNewPassword">New password</label><br /><asp:TextBox ID="txtNewPassword" runat="server" TextMode="Password" /></p>
    <p><label for="txtConfirmNewPassword">Confirm new password</label><br /><asp:TextBox ID="txtConfirmNewPassword" runat="server" TextMode="Password" /></p>
    <div id="divPasswordRequirements" runat="server"></div>
    <p><asp:Button ID="btnSubmit" runat="server" Text="Set password" OnClick="btnSubmit_Click" /></p>
    <p><a id="lnkPrivacyPolicy" runat="server">Privacy policy</a></p>
  </form>
</body>
</html>

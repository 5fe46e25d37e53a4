<%@ Page Language="C#" Inherits="SecondOpinion.bStrap.signin" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Sign in</title></head>
<body>
  <form id="frmLogin" runat="server" defaultbutton="btnSubmit">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <div id="divLanguage" runat="server"><div id="ddlLanguages" runat="server"></div></div>
    <p><asp:Image ID="imgLoginLogo" runat="server" AlternateText="" /></p>
    <h1><asp:Literal ID="Literal1" runat="server" Text="Sign in" /></h1>
    <p><asp:Label ID="lblResult" runat="server" /></p>
    <p><asp:Literal ID="Literal10" runat="server" Text="User name" /><br /><asp:TextBox ID="txtUsername" runat="server" /></p>
    <div id="chkRememberUsernameContainer" runat="server"><input type="checkbox" id="chkRememberUsername" runat="server" /> <asp:Literal ID="Literal5" runat="server" Text="Remember my user name" /></div>
    <p><asp:Literal ID="Literal2" runat="server" Text="Password" /><br /><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
    <div id="chkRememberPasswordContainer" runat="server"></div>
    <p><asp:LinkButton ID="lnkForgotPassword" runat="server" Text="Forgot password?" /></p>
    <p><asp:Label ID="lblSignInDisclaimer" runat="server" /></p>
    <p><asp:Button ID="btnSubmit" runat="server" Text="Sign in" OnClick="btnSubmit_Click" /></p>
    <p><asp:Literal ID="Literal3" runat="server" /><a id="lnkPrivacyPolicy" runat="server">Privacy policy</a><asp:Literal ID="Literal8" runat="server" /><asp:Literal ID="Literal9" runat="server" /></p>
  </form>
</body>
</html>

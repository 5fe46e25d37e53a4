<%@ Page Language="C#" Inherits="SecondOpinion.bStrap.PatientPasswordSuccess" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Password set</title></head>
<body>
  <form id="frmLogin" runat="server">
    <div id="divLanguage" runat="server" visible="false">Language: <div id="ddlLanguages" runat="server"></div></div>
    <p><asp:Image ID="imgLoginLogo" runat="server" AlternateText="" /></p>
    <h1><asp:Literal ID="Literal6" runat="server" Text="Password set" /></h1>
    <p><asp:Literal ID="Literal11" runat="server" Text="Your account credentials have been set. You can now sign in." /></p>
    <p><a href="signin.aspx">Sign in</a></p>
    <p><a id="lnkPrivacyPolicy" runat="server">Privacy policy</a><asp:Literal ID="Literal8" runat="server" /><asp:Literal ID="Literal9" runat="server" /></p>
  </form>
</body>
</html>

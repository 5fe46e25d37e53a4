<%@ Page Language="C#" Inherits="SecondOpinion.bStrap.CovidExposureRiskNotification" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>COVID-19 exposure notification</title></head>
<body>
  <form id="frmLogin" runat="server">
    <p><asp:Image ID="imgLoginLogo" runat="server" AlternateText="" /></p>
    <h1>COVID-19 exposure notification</h1>
    <p><asp:Literal ID="Literal11" runat="server" Text="You have received a COVID-19 exposure notification. Please sign in to fill in your follow-up form." /></p>
    <p><a href="signin.aspx">Sign in</a></p>
    <p><a id="lnkPrivacyPolicy" runat="server">Privacy policy</a><asp:Literal ID="Literal8" runat="server" /><asp:Literal ID="Literal9" runat="server" /></p>
  </form>
</body>
</html>

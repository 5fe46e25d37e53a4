<%@ Page Language="C#" Inherits="SecondOpinion.bStrap.CovidExposureWelcomePage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Welcome</title></head>
<body>
  <asp:Literal ID="litBody" runat="server" />
  <p><asp:HyperLink ID="lnkSetPassword" runat="server" Text="Set up your account password" /></p>
</body>
</html>

<%@ Page Language="C#" Inherits="SecondOpinion.licensing" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Licensing</title></head>
<body>
  <h1>Licensing</h1>
  <p><asp:Label ID="lblLicense" runat="server" /></p>
  <p><a href="signout.aspx">Sign out</a></p>
</body>
</html>

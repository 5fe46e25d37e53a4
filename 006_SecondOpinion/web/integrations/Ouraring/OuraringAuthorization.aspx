<%@ Page Language="C#" Inherits="SecondOpinion.integrations.Ouraring.OuraringAuthorization" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Oura ring authorization</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Oura ring authorization</h1>
    <p><asp:Label ID="Label1" runat="server" /></p>
  </form>
</body>
</html>

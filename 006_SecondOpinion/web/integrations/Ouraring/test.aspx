<%@ Page Language="C#" Inherits="MiteRen.integrations.Ouraring.test" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Oura ring test</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Oura ring test</h1>
    <p><asp:Button ID="btnAuthorize" runat="server" Text="Authorize" OnClick="btnAuthorize_Click" /></p>
  </form>
</body>
</html>

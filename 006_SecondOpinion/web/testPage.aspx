<%@ Page Language="C#" Inherits="MiteRen.testPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>testPage</title></head>
<body>
  <form id="form1" runat="server">
    <p>testPage</p>
    <p><asp:Label ID="Label1" runat="server" /></p>
  </form>
</body>
</html>

<%@ Page Language="C#" Inherits="WoundCAREProtocol.testPh" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>testPh</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <p>testPh</p>
  </form>
</body>
</html>

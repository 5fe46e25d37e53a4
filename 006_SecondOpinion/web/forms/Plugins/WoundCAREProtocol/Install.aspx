<%@ Page Language="C#" Inherits="WoundCAREProtocol.Install" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Install WoundCARE Protocol</title></head>
<body>
  <form id="form1" runat="server">
    <h1>WoundCARE Protocol</h1>
    <p>Install WoundCARE Protocol</p>
  </form>
</body>
</html>

<%@ Page Language="C#" Inherits="SecondOpinion.closeTab" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Close tab</title></head>
<body>
  <form id="form1" runat="server">
    <p><asp:Label ID="lblMessage" runat="server" /></p>
  </form>
</body>
</html>

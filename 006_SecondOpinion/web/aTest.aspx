<%@ Page Language="C#" Inherits="SecondOpinion.aTest" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>aTest</title></head>
<body>
  <form id="form1" runat="server">
    <p>aTest</p>
    <p><asp:Label ID="label1" runat="server" /></p>
  </form>
</body>
</html>

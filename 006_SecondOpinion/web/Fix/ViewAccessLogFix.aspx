<%@ Page Language="C#" Inherits="SecondOpinion.Fix.ViewAccessLogFix" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>View access log fix</title></head>
<body>
  <form id="form1" runat="server">
    <h1>View Access Log Fix</h1>
    <p><asp:Label ID="lbl" runat="server" /></p>
  </form>
</body>
</html>

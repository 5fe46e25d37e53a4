<%@ Page Language="C#" Inherits="SecondOpinion.Fix.SchedSiteFix" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Schedule site fix</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Schedule Site Fix</h1>
    <p><asp:Label ID="lbl" runat="server" /></p>
  </form>
</body>
</html>

<%@ Page Language="C#" Inherits="SecondOpinion.Fix.OrientationFix" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Orientation fix</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Orientation Fix</h1>
    <p><asp:Label ID="lbl" runat="server" /></p>
  </form>
</body>
</html>

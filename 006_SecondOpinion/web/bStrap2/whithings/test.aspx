<%@ Page Language="C#" Inherits="SecondOpinion.bStrap2.whithings.Test" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Withings test</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Withings test</h1>
    <p><asp:Button ID="btnTestAuth" runat="server" Text="Authorize with Withings" OnClick="btnTestAuth_Click" /></p>
  </form>
</body>
</html>

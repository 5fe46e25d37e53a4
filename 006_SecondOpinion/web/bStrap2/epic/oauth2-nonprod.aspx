<%@ Page Language="C#" Inherits="SecondOpinion.bStrap2.epic.oauth2_nonprod" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Epic sign-in</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Epic sign-in</h1>
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
  </form>
</body>
</html>

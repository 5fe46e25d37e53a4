<%@ Page Language="C#" Inherits="SecondOpinion.RefreshSessionState" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Session</title></head>
<body>
  <form id="form1" runat="server">
    <p>Session refreshed.</p>
  </form>
</body>
</html>

<%@ Page Language="C#" Inherits="SecondOpinion.PrivacyPolicy" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Privacy policy</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Privacy policy</h1>
    <iframe id="ifPP" runat="server" title="Privacy policy" width="100%" height="600"></iframe>
  </form>
</body>
</html>

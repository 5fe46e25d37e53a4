<%@ Page Language="C#" Inherits="SecondOpinion.bStrap2.teststarted" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Test started</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Test started</h1>
    <p>Your test has started. Take your readings with your sensors now; they are sent to your care team.</p>
  </form>
</body>
</html>

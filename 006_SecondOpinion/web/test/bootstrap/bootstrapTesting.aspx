<%@ Page Language="C#" Inherits="SecondOpinion.test.bootstrap.bootstrapTesting" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Bootstrap testing</title></head>
<body>
  <form id="form1" runat="server">
    <p>Bootstrap testing</p>
  </form>
</body>
</html>

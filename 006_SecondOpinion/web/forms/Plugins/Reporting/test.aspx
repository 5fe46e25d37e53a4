<%@ Page Language="C#" Inherits="SecondOpinion.Reporting.test" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>test</title></head>
<body>
  <form id="form1" runat="server">
    <p>Reporting test</p>
  </form>
</body>
</html>

<%@ Page Language="C#" Inherits="SecondOpinion.SchedList" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Schedule list</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Schedule list</h1>
    <p>Version <%= Server.HtmlEncode(Version) %></p>
  </form>
</body>
</html>

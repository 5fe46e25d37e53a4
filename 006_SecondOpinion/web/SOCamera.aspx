<%@ Page Language="C#" Inherits="SecondOpinion.SOCamera" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Camera</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Camera</h1>
    <p>Version <%= Server.HtmlEncode(Version) %></p>
  </form>
</body>
</html>

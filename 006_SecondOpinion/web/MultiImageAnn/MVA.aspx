<%@ Page Language="C#" Inherits="SecondOpinion.MultiImageAnn.MVA" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>Multi-image annotation</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Multi-image annotation</h1>
    <p>Version <%= Version %></p>
  </form>
</body>
</html>

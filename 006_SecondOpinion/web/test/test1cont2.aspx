<%@ Page Language="C#" Inherits="SecondOpinion.test.test1cont2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>test1cont2</title></head>
<body>
  <form id="form1" runat="server">
    <p>test1cont2</p>
  </form>
</body>
</html>

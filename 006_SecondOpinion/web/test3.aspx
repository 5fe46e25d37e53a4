<%@ Page Language="C#" Inherits="SecondOpinion.test3" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>test3</title></head>
<body>
  <form id="form1" runat="server">
    <p>test3: scheduler reminder test</p>
    <p><label for="txtTypeOfVisit">Type of visit</label> <asp:TextBox ID="txtTypeOfVisit" runat="server" /></p>
    <p><label for="lstTypeOfVisit">Types of visit</label> <asp:ListBox ID="lstTypeOfVisit" runat="server" /></p>
  </form>
</body>
</html>

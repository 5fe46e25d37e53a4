<%@ Page Language="C#" Inherits="SecondOpinion.Dashboard.testpage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Test page</title></head>
<body>
  <form id="form1" runat="server">
    <p>Dashboard test page</p>
  </form>
</body>
</html>

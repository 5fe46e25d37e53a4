<%@ Page Language="C#" Inherits="SecondOpinion.test.EpicIntegration" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Epic integration test</title></head>
<body>
  <form id="form1" runat="server">
    <p>Epic integration test</p>
  </form>
</body>
</html>

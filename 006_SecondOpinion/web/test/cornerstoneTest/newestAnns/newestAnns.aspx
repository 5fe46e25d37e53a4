<%@ Page Language="C#" Inherits="SecondOpinion.test.cornerstoneTest.newestAnns.testing" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Cornerstone annotations test</title></head>
<body>
  <form id="form1" runat="server">
    <p>Cornerstone annotations test</p>
  </form>
</body>
</html>

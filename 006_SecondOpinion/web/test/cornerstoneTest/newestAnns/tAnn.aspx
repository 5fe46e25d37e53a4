<%@ Page Language="C#" Inherits="SecondOpinion.test.cornerstoneTest.newestAnns.tAnn" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Cornerstone tAnn test</title></head>
<body>
  <form id="form1" runat="server">
    <p>Cornerstone tAnn test</p>
  </form>
</body>
</html>

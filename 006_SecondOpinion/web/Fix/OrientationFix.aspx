<%@ Page Language="C#" Inherits="SecondOpinion.Fix.OrientationFix" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Orientation fix</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Orientation Fix</h1>
    <p>The image documents were checked and their orientation fixed.</p>
  </form>
</body>
</html>

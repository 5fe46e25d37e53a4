<%@ Page Language="C#" Inherits="SecondOpinion.bStrap2.sensorinstructions.weightscale" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Weight scale</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Weight scale</h1>
    <p>Weigh yourself at the same time each day, without shoes, on a hard flat floor.</p>
  </form>
</body>
</html>

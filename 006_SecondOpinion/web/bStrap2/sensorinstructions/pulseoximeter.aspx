<%@ Page Language="C#" Inherits="SecondOpinion.bStrap2.sensorinstructions.pulseoximeter" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Pulse oximeter</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Pulse oximeter</h1>
    <p>Put the oximeter on a warm finger without nail polish, keep your hand still and wait for the reading to settle.</p>
  </form>
</body>
</html>

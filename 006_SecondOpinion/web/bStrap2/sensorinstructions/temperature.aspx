<%@ Page Language="C#" Inherits="SecondOpinion.bStrap2.sensorinstructions.temperature" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Thermometer</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Thermometer</h1>
    <p>Put the thermometer under your tongue, close your mouth and wait for the beep.</p>
  </form>
</body>
</html>

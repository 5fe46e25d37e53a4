<%@ Page Language="C#" Inherits="SecondOpinion.bStrap2.sensorinstructions.bloodpressure" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Blood pressure monitor</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Blood pressure monitor</h1>
    <p>Sit quietly for five minutes, put the cuff on your bare upper arm at heart level, and press start. Stay still and silent until the reading is done.</p>
  </form>
</body>
</html>

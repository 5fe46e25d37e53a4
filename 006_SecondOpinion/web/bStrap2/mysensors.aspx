<%@ Page Language="C#" Inherits="SecondOpinion.bStrap2.mysensors" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>My sensors</title></head>
<body>
  <form id="form1" runat="server">
    <h1>My sensors</h1>
    <p>The sensors you use to take your readings at home: blood pressure monitor, pulse oximeter, thermometer and weight scale.</p>
  </form>
</body>
</html>

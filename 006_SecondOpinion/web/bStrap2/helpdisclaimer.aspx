<%@ Page Language="C#" Inherits="SecondOpinion.bStrap2.helpdisclaimer" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Help</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Help</h1>
    <p>This help is general information about using the portal and its sensors. It is not medical advice: for a medical emergency call your local emergency number.</p>
  </form>
</body>
</html>

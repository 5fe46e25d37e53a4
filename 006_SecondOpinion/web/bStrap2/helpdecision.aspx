<%@ Page Language="C#" Inherits="MiteRen.bStrap2.helpdecision" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Help</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Help</h1>
    <p>What do you need help with? A device that is not working, making an appointment, or joining your doctor's appointment.</p>
  </form>
</body>
</html>

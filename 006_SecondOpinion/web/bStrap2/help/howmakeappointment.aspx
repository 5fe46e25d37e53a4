<%@ Page Language="C#" Inherits="SecondOpinion.bStrap2.help.howmakeappointment" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>How to make an appointment</title></head>
<body>
  <form id="form1" runat="server">
    <h1>How to make an appointment</h1>
    <p>Contact your care team by phone or send them a message from the portal to make an appointment.</p>
  </form>
</body>
</html>

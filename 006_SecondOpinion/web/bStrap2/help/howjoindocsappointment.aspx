<%@ Page Language="C#" Inherits="SecondOpinion.bStrap2.help.howjoindocsappointment" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>How to join your doctor's appointment</title></head>
<body>
  <form id="form1" runat="server">
    <h1>How to join your doctor's appointment</h1>
    <p>At the time of your appointment, open the meeting link you received by e-mail or text message.</p>
  </form>
</body>
</html>

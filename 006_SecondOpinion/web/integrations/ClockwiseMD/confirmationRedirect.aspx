<%@ Page Language="C#" Inherits="MiteRen.integrations.ClockwiseMD.confirmationRedirect" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Appointment confirmation</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Appointment confirmation</h1>
    <p>Your appointment could not be confirmed here. Please check your confirmation e-mail.</p>
  </form>
</body>
</html>

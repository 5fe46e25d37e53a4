<%@ Page Language="C#" Inherits="SecondOpinion.bStrap.patientPortal.vitalsessiondecision" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Vitals session</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Vitals session</h1>
    <p>Take your readings now, or look at a session you have already taken.</p>
  </form>
</body>
</html>

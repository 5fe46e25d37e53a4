<%@ Page Language="C#" Inherits="SecondOpinion.bStrap.patientPortal.ResourcesDecision" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Resources</title></head>
<body>
  <form id="form1" runat="server">
    <h1>Resources</h1>
    <p>Resources shared with you by your care team.</p>
  </form>
</body>
</html>

<%@ Page Language="C#" Inherits="SecondOpinion.bStrap.patientPortal.PatientPortal" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Patient portal</title></head>
<body>
  <form id="Form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <p><a id="SONavbarTitle" runat="server" href="PatientPortal.aspx"></a> | <a href="../../signout.aspx?returnurl=bstrap/signin.aspx">Sign out</a></p>
    <h1>Patient portal</h1>
    <p>Patient: <span id="lblPatientName" runat="server"></span></p>
    <p>User name: <span id="lblPatientUsername" runat="server"></span></p>
  </form>
</body>
</html>

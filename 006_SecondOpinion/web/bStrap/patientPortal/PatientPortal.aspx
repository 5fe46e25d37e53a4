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
    <p><a href="VitalManagement.aspx" target="portalFrame">Vitals</a> | <a href="vitalsessiondecision.aspx" target="portalFrame">Vitals session</a> | <a href="vitalsSession.aspx" target="portalFrame">Vitals sessions taken</a>
      | <a href="FitbitVitals.aspx" target="portalFrame">Fitbit</a> | <a href="OuraringVitals.aspx" target="portalFrame">Oura ring</a>
      | <a href="DocumentManagement.aspx" target="portalFrame">Documents</a> | <a href="MessageManagement.aspx" target="portalFrame">Messages</a>
      <span id="resourcesMenu" hidden="hidden">| <a href="ResourcesDecision.aspx" target="portalFrame">Resources</a></span></p>
    <iframe name="portalFrame" title="Portal page" src="VitalManagement.aspx" width="100%" height="600"></iframe>
    <script type="text/javascript">
    var hf = document.getElementById("hfShouldForceShowResourcesMenu");
    if (hf && hf.value == "True") document.getElementById("resourcesMenu").hidden = false;
    </script>
  </form>
</body>
</html>

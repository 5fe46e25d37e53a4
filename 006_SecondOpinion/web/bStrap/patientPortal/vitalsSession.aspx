<%@ Page Language="C#" Inherits="SecondOpinion.bStrap.patientPortal.vitalsSession" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Vitals session</title>
<script type="text/javascript">
function soWs(url, data, done) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/json; charset=utf-8"); x.onload = function () { var r = null; try { r = JSON.parse(x.responseText).d; } catch (e) { } done(r, x); }; x.send(JSON.stringify(data || {})); }
function soHf(id) { var e = document.getElementById(id); if (!e && window.parent !== window) { try { e = window.parent.document.getElementById(id); } catch (x) { } } return e ? e.value : ""; }
function soShow(id, r) { document.getElementById(id).textContent = JSON.stringify(r, null, 1); }
</script>
<script type="text/javascript">
function loadSession() { soWs("ws/VitalsWS.asmx/GetVitalSessionByVitalID", { request: { PatientID: parseInt(soHf("hfPatientID"), 10) || 0, VitalID: parseInt(document.getElementById("txtVitalID").value, 10) || 0 } }, function (r) { soShow("session", r); }); return false; }
function loadWeek(previous) { soWs("ws/VitalsWS.asmx/GetWeeklySet", { request: { PatientID: parseInt(soHf("hfPatientID"), 10) || 0, LastUsedDate: document.getElementById("txtDate").value, VitalsSection: document.getElementById("ddlSection").value, IsForPrevious: previous } }, function (r) { soShow("week", r); }); return false; }
</script>
</head>
<body>
  <form id="form1" runat="server">
    <h1>Vitals session</h1>
    <p><label for="txtVitalID">Reading number</label> <input id="txtVitalID" type="text" /> <button type="button" onclick="return loadSession();">Show session</button></p>
    <pre id="session"></pre>
    <h2>Weekly sets</h2>
    <p><label for="ddlSection">Vital</label> <select id="ddlSection"><option>Blood Pressure</option><option value="Heart Rate">Pulse</option><option value="SP02">SPO2</option><option>Glucose</option><option>Weight</option><option>Temperature</option></select>
    <label for="txtDate">Week of (MM/dd/yyyy)</label> <input id="txtDate" type="text" />
    <button type="button" onclick="return loadWeek(true);">Previous week</button> <button type="button" onclick="return loadWeek(false);">Next week</button></p>
    <pre id="week"></pre>
  </form>
</body>
</html>

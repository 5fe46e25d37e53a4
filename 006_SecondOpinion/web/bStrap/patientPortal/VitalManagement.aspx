<%@ Page Language="C#" Inherits="SecondOpinion.bStrap.patientPortal.VitalManagement" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Vitals</title>
<script type="text/javascript">
function soWs(url, data, done) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/json; charset=utf-8"); x.onload = function () { var r = null; try { r = JSON.parse(x.responseText).d; } catch (e) { } done(r, x); }; x.send(JSON.stringify(data || {})); }
function soHf(id) { var e = document.getElementById(id); if (!e && window.parent !== window) { try { e = window.parent.document.getElementById(id); } catch (x) { } } return e ? e.value : ""; }
function soShow(id, r) { document.getElementById(id).textContent = JSON.stringify(r, null, 1); }
</script>
<script type="text/javascript">
function loadLatest() { soWs("ws/VitalsWS.asmx/GetEachLatestVitals", { request: { PatientID: parseInt(soHf("hfPatientID"), 10) || 0 } }, function (r) { soShow("latest", r); }); }
function addVitals() {
  var f = function (id) { return parseFloat(document.getElementById(id).value) || 0; };
  var v = { patientID: parseInt(soHf("hfPatientID"), 10) || 0, CreatedDtTm: new Date().toISOString(), NIBPSYS: f("txtSys"), NIBPDIA: f("txtDia"), PULS: f("txtPulse"), SPO2: f("txtSpo2"), WeightLBS: f("txtWeight"), TemperatureF: f("txtTemp") };
  soWs("../../ws/utility.asmx/AddVitals", { VitalData: v }, function (r) { document.getElementById("result").textContent = r === true ? "Vitals saved." : "Vitals not saved."; loadLatest(); });
  return false;
}
window.onload = loadLatest;
</script>
</head>
<body>
  <form id="form1" runat="server">
    <h1>Vitals</h1>
    <h2>Latest readings</h2>
    <pre id="latest"></pre>
    <h2>Enter readings</h2>
    <p><label for="txtSys">Systolic (mmHg)</label> <input id="txtSys" type="text" /> <label for="txtDia">Diastolic (mmHg)</label> <input id="txtDia" type="text" /></p>
    <p><label for="txtPulse">Pulse (bpm)</label> <input id="txtPulse" type="text" /></p>
    <p><label for="txtSpo2">SPO2 (%)</label> <input id="txtSpo2" type="text" /></p>
    <p><label for="txtWeight">Weight (lb)</label> <input id="txtWeight" type="text" /></p>
    <p><label for="txtTemp">Temperature (F)</label> <input id="txtTemp" type="text" /></p>
    <p><button type="button" onclick="return addVitals();">Save readings</button> <span id="result"></span></p>
  </form>
</body>
</html>

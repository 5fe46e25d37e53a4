<%@ Page Language="C#" Inherits="SecondOpinion.bStrap.patientPortal.OuraringVitals" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Oura ring vitals</title>
<script type="text/javascript">
function soWs(url, data, done) { var x = new XMLHttpRequest(); x.open("POST", url, true); x.setRequestHeader("Content-Type", "application/json; charset=utf-8"); x.onload = function () { var r = null; try { r = JSON.parse(x.responseText).d; } catch (e) { } done(r, x); }; x.send(JSON.stringify(data || {})); }
function soHf(id) { var e = document.getElementById(id); if (!e && window.parent !== window) { try { e = window.parent.document.getElementById(id); } catch (x) { } } return e ? e.value : ""; }
function soShow(id, r) { document.getElementById(id).textContent = JSON.stringify(r, null, 1); }
</script>
<script type="text/javascript">
function pid() { return parseInt(soHf("hfPatientID"), 10) || 0; }
function loadAll() {
  soWs("../../ws/utility.asmx/GetOuraRingEmailedAuthRequestCount", { patientId: pid() }, function (r) { soShow("link", r); });
  soWs("../../ws/utility.asmx/GetOuraringActivitySummary", { patientId: pid() }, function (r) { soShow("activity", r); });
}
function sendRequest() { soWs("../../ws/utility.asmx/SendOuraRingAuthorizationRequest", { patientId: pid() }, function (r) { document.getElementById("result").textContent = "Authorization requests sent: " + r; loadAll(); }); return false; }
window.onload = loadAll;
</script>
</head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h1>Oura ring vitals</h1>
    <h2>Link to your Oura ring account</h2>
    <pre id="link"></pre>
    <p><button type="button" onclick="return sendRequest();">E-mail me the authorization link</button> <span id="result"></span></p>
    <h2>Activity</h2>
    <pre id="activity"></pre>
  </form>
</body>
</html>

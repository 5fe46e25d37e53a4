<%@ Page Language="C#" Inherits="SecondOpinion.SchedList" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Schedule list</title>
<script type="text/javascript">
function wsCall(method, request, done) {
  var body = JSON.stringify({ request: request }).replace(/"\\\\\/Date\((-?\d+)\)\\\\\/"/g, '"\\/Date($1)\\/"');
  var x = new XMLHttpRequest();
  x.open('POST', '<%= ResolveUrl("~/ws/utility.asmx/") %>' + method, true);
  x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
  x.onload = function () { var r = null; try { r = JSON.parse(x.responseText).d; } catch (e) { } done(x.status == 200, r); };
  x.send(body);
}
function scheduleDay(mdy) { return mdy.slice(-4) == '0001' ? '' : mdy; }
function scheduleKey(mdy) { var p = mdy.split('/'); return p[2] + p[0] + p[1]; }
function showSchedule() {
  var from = document.getElementById('listFrom').value.replace(/-/g, ''), to = document.getElementById('listTo').value.replace(/-/g, '');
  var ids = document.getElementById('listSpecialists').value.split(','), rows = document.getElementById('scheduleRows');
  rows.innerHTML = '';
  var show = function (ok, list) {
    if (!ok || !list) { rows.insertRow(-1).insertCell(-1).textContent = 'The schedule could not be read.'; return; }
    for (var i = 0; i < list.length; i++) {
      var e = list[i], start = scheduleDay(e.ranges[0].start), end = scheduleDay(e.ranges[0].end);
      if ((from && end && scheduleKey(end) < from) || (to && start && scheduleKey(start) > to)) continue;
      var tr = rows.insertRow(-1), cells = [e.rendering == 'background' ? 'Availability' : 'Appointment', e.resourceId.substring(1), start == end ? start : start + ' - ' + end, e.dow || '', e.start, e.end, e.title || '', e.description || ''];
      for (var c = 0; c < cells.length; c++) tr.insertCell(-1).textContent = cells[c];
    }
  };
  var tz = new Date().getTimezoneOffset(), iana = Intl.DateTimeFormat().resolvedOptions().timeZone, mine = true;
  for (var k = 0; k < ids.length; k++) {
    if (!ids[k].trim()) continue;
    mine = false; wsCall('schedulerSUAvailability', { specialistId: 's' + ids[k].trim(), timeZoneOffsetMinutes: tz, IANA: iana }, show);
  }
  if (mine) wsCall('schedulerCUAvailability', { timeZoneOffsetMinutes: tz, IANA: iana }, show);
  return false;
}
window.addEventListener('load', showSchedule);
</script>
</head>
<body>
  <form id="form1" runat="server">
    <h1>Schedule list</h1>
    <p>Version <%= Server.HtmlEncode(Version) %></p>
    <fieldset>
      <legend>Appointments and availability</legend>
      <p>Dates (yyyy-MM-dd, optional) from <input type="text" id="listFrom" title="List from" /> to <input type="text" id="listTo" title="List to" /></p>
      <p><label for="listSpecialists">Specialists (user IDs, comma-separated; empty: mine)</label><br /><input type="text" id="listSpecialists" /></p>
      <p><input type="button" value="Show" onclick="return showSchedule();" /></p>
      <table><thead><tr><th>Kind</th><th>Specialist (user ID)</th><th>Dates</th><th>Days</th><th>From</th><th>To</th><th>Title</th><th>Description</th></tr></thead><tbody id="scheduleRows"></tbody></table>
    </fieldset>
  </form>
</body>
</html>

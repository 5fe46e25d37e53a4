// The scheduler pages' (scheduler2.aspx, SchedList.aspx, both at the site's root) calls of the utility
// web service, and the list of the appointments and availability of the chosen dates and specialists
// through the web methods schedulerSUAvailability / schedulerCUAvailability.
function wsCall(method, request, done) {
  var body = JSON.stringify({ request: request }).replace(/"\\\\\/Date\((-?\d+)\)\\\\\/"/g, '"\\/Date($1)\\/"');
  var x = new XMLHttpRequest();
  x.open('POST', 'ws/utility.asmx/' + method, true);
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
